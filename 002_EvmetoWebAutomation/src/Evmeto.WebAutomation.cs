using Evmeto.Management;
using Evmeto.WebAutomation;
using Evmeto.WebAutomation.Helpers;
using Microsoft.PowerShell.Commands;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Management.Automation;
using System.Net;
namespace Evmeto.WebAutomation
{
    /// <summary>
    /// This selects which WebBrowserFactory method New-WebBrowser uses to create the browser.
    /// </summary>
    public enum BrowserType
    {
        /// <summary>
        /// Default is the zero value, so omitting -BrowserType selects the default factory browser.
        /// </summary>
        Default,
        // Summary:
        //     Chrome browser type.
        Chrome,
        //
        // Summary:
        //     Internet explorer browser type.
        InternetExplorer,
        //
        // Summary:
        //     Firefox browser type.
        Firefox
    }
    /// <summary>
    /// A browser holds a web driver session and is disposable. New-WebBrowser disposes it when the
    /// initial navigation fails.
    /// </summary>
    public interface IWebBrowser : IDisposable, IWebSearchContext
    {
        // Summary:
        //     Gets a bool value indicating if the browser is closed or not.
        //
        // Returns:
        //     Gets a bool value indicating if the browser is closed or not.
        bool IsClosed { get; }
        //
        // Summary:
        //     Gets or sets the amount of time the web driver should wait when searching
        //     for an element if it is not immediately present.
        //
        // Returns:
        //     The amount of time to wait for an element to be present. Default is
        //     0 seconds.
        TimeSpan WebElementSearchTimeout { get; set; }
        //
        // Summary:
        //     Gets or sets the amount of time to wait for a page load to complete
        //     before throwing a Evmeto.WebAutomation.Exceptions.PageLoadException.
        //
        // Returns:
        //     The amount of time to wait for a page load to complete before throwing
        //     an exception. Default is 180 seconds.
        TimeSpan PageLoadTimeout { get; set; }
        //
        // Summary:
        //     Gets the window handles of all open windows in the current web driver
        //     session.
        //
        // Returns:
        //     The window handles of all open windows in the current web driver session.
        IEnumerable<string> WindowHandles { get; }
        //
        // Summary:
        //     Gets the window handle of the window that the web driver currently has
        //     focus on.
        //
        // Returns:
        //     The window handle of the window that the web driver currently has focus
        //     on.
        string CurrentWindowHandle { get; }
        //
        // Summary:
        //     Accepts an alert message.
        void AcceptAlert();
        //
        // Summary:
        //     Adds a cookie to the currently loaded webpage.
        //
        // Parameters:
        //   cookie:
        //     The cookie to add to the currently loaded webpage.
        void AddCookie(Cookie cookie);
        //
        // Summary:
        //     Closes the web browser and the web driver session.
        void Close();
        //
        // Summary:
        //     Closes the WebDriver.
        void CloseWebPage();
        //
        // Summary:
        //     Dismisses an alert.
        void DismissAlert();
        //
        // Summary:
        //     Gets the text of an alert message from the browser.
        //
        // Returns:
        //     The text of an alert message from the browser.
        string GetAlertText();
        //
        // Summary:
        //     Executes javascript, autoresolving web elements, in the current window /
        //     frame of the web browser.
        //
        // Parameters:
        //   script:
        //     The javascript to execute.
        //
        //   arguments:
        //     Arguments to supply to the javascript. Use by referring to each argument
        //     in the javascript as 'arguments[0]', 'arguments[1]', etc.
        void ExecuteScript(string script, params object[] arguments);
        //
        // Summary:
        //     Gets a cookie with the specified name that is currently active on the
        //     loaded webpage.
        //
        // Parameters:
        //   name:
        //     The name of the cookie to fetch.
        //
        // Returns:
        //     A cookie with the specified name that is currently active on the loaded
        //     webpage or null if no such cookie exists.
        Cookie GetCookie(string name);
        //
        // Summary:
        //     Navigates to the previous URL in the history stack
        void NavigateBack();
        //
        // Summary:
        //     Navigates to the URL in the forward history stack.
        void NavigateForward();
        //
        // Summary:
        //     Navigates to a URL.
        //
        // Parameters:
        //   url:
        //     The URL to navigate to
        void NavigateTo(string url);
        //
        // Summary:
        //     Navigates to a URL.
        //
        // Parameters:
        //   url:
        //     The URL to navigate to
        void NavigateTo(Uri url);
        //
        // Summary:
        //     Refreshes the current webpage.
        void Refresh();
        //
        // Summary:
        //     Removes all cookies that are currently active on the loaded webpage.
        void RemoveAllCookies();
        //
        // Summary:
        //     Removes a cookie with the specified name that is currently active on
        //     the loaded webpage.
        //
        // Parameters:
        //   name:
        //     The name of the cookie to remove.
        void RemoveCookie(string name);
        //
        // Summary:
        //     Stores authentication details for challenges fired via the client side.
        //
        // Parameters:
        //   credential:
        //     The credential.
        void SendCredentialToAlert(PSCredential credential);
        //
        // Summary:
        //     Sends keyboard input to an alert message.
        void SendKeysToAlert(string keys);
        //
        // Summary:
        //     Switches focus to the active element of the browser's current window
        //     document.
        void SwitchToActiveElement();
        //
        // Summary:
        //     Switches focus to the active alert message.
        void SwitchToAlert();
        //
        // Summary:
        //     Switches focus to the current window's topmost document by default.
        void SwitchToDefaultContent();
        //
        // Summary:
        //     Switches the search context to a frame using its index.
        //
        // Parameters:
        //   index:
        //     The zero-based index of the frame to be used.
        void SwitchToFrame(int index);
        //
        // Summary:
        //     Switches the search context to a frame using its name or ID.
        //
        // Parameters:
        //   name:
        //     The name or ID of the element to be used as the search context.
        void SwitchToFrame(string name);
        //
        // Summary:
        //     Switches the search context to a frame using its web element.
        //
        // Parameters:
        //   webElement:
        //     Web element that is a frame element.
        void SwitchToFrame(IWebElement webElement);
        //
        // Summary:
        //     Switches to parent frame of the currently focused frame.
        void SwitchToParentFrame();
        //
        // Summary:
        //     Switches the window focus to a specific window handle.
        //
        // Parameters:
        //   windowName:
        //     The name of the window handle.
        void SwitchToWindow(string windowName);
        //
        // Summary:
        //     Gets a collection of cookies that are currently active on the current
        //     webpage.
        //
        // Returns:
        //     A collection of cookies that are currently active on the current webpage.
        IEnumerable<Cookie> ListCookies();
        //
        // Summary:
        //     Takes an image of whatever is currently visible in the browser and saves
        //     it to the specified filename.
        //
        // Parameters:
        //   fileName:
        //     The fileName to save the screenshot to.
        //
        //   imageFormat:
        //     The image format of the specified file.
        void TakeScreenShot(string fileName, ImageFormat imageFormat = null);
    }
}
namespace Evmeto.WebAutomation
{
    /// <summary>
    /// An element is itself a search context, so Get-WebElement can search within a previously
    /// found element as well as within a whole browser.
    /// </summary>
    public interface IWebElement : IWebSearchContext
    {
        // Summary:
        //     Gets a bool value indicating if the element is displayed or not.
        //
        // Returns:
        //     true if the element is displayed; otherwise false
        bool IsDisplayed { get; }
        //
        // Summary:
        //     Gets a bool value indicating if the element is enabled or not.
        //
        // Returns:
        //     true is the element is enabled; otherwise false
        bool IsEnabled { get; }
        //
        // Summary:
        //     Gets a bool value indicating if the element is selected or not.
        //
        // Returns:
        //     true if the element is selected; otherwise false
        bool IsSelected { get; }
        //
        // Summary:
        //     Gets the location of an element on the screen. This method is more efficient
        //     than getting the location from the dimensions object because it only
        //     returns an ordered pair of the location rather than the full dimensions
        //     of the element.
        //
        // Returns:
        //     The location of the element on the screen.
        Point Location { get; }
        //
        // Summary:
        //     Gets the WxH dimensions of the Web Element
        //
        // Returns:
        //     The Size of the element on the page.
        Size Size { get; }
        //
        // Summary:
        //     Gets the tag name of the element.
        //
        // Returns:
        //     The tag name of the element.
        string TagName { get; }
        //
        // Summary:
        //     Gets the innerText of this element, without any leading or trailing whitespace,
        //     and with other whitespace collapsed.
        //
        // Returns:
        //     The internal text of this element.
        string Text { get; }
        //
        // Summary:
        //     If this element is a text entry element, this will clear the value.
        void Clear();
        //
        // Summary:
        //     Deselects all options at the specified index.
        //
        // Parameters:
        //   index:
        //     The zero-based index of the options to be cleared.
        void ClearOptionByIndex(int index);
        //
        // Summary:
        //     Deselects all options with the specified text.
        //
        // Parameters:
        //   text:
        //     The text of the options to be cleared.
        void ClearOptionByText(string text);
        //
        // Summary:
        //     Deselects all options with the specified value.
        //
        // Parameters:
        //   value:
        //     The values of the options to be cleared.
        void ClearOptionByValue(string value);
        //
        // Summary:
        //     Deselects all options in a web element.
        void ClearSelection();
        //
        // Summary:
        //     Clicks this element. Click this element. If the click causes a new page
        //     to load, the Selenium.WebDriver.Support.UI.ISearchContext.NavigateTo* calls
        //     will block until the load is complete.
        void Click();
        //
        // Summary:
        //     Gets the value of the specified attribute for this element.
        //
        // Parameters:
        //   attributeName:
        //     The name of the attribute.
        //
        // Returns:
        //     The value of the attribute. Note that the attribute:boolean will return
        //     a string containing either "true" or null. Use and String.IsNullOrEmpty
        //     to test for its existence.
        string GetAttribute(string attributeName);
        //
        // Summary:
        //     Gets the value of a CSS property of this element
        //
        // Parameters:
        //   propertyName:
        //     The name of the css property.
        //
        // Returns:
        //     The value of the css property
        string GetCssValue(string propertyName);
        //
        // Summary:
        //     Gets all the options that belong to this select tag.
        //
        // Returns:
        //     A collection of all options belonging to this select tag.
        IEnumerable<IWebElement> GetOptions();
        //
        // Summary:
        //     Gets the first selected option in this select tag, or if this select tag
        //     doesn't support multiple selections, then it returns the selected option.
        //
        // Returns:
        //     The selected option.
        IWebElement GetSelectedOption();
        //
        // Summary:
        //     Gets all of the selected options belonging to this select tag.
        //
        // Returns:
        //     The selected options.
        IEnumerable<IWebElement> GetSelectedOptions();
        //
        // Summary:
        //     Selects the option at the specified index.
        //
        // Parameters:
        //   index:
        //     The zero-based index of the option to select.
        void SelectOptionByIndex(int index);
        //
        // Summary:
        //     Selects all options that display text matching the specified text.
        //
        // Parameters:
        //   text:
        //     The text of the options to select.
        void SelectOptionByText(string text);
        //
        // Summary:
        //     Selects all options with a value matching the specified value.
        //
        // Parameters:
        //   value:
        //     The values of the options to select.
        void SelectOptionByValue(string value);
        //
        // Summary:
        //     If this current element is a form, or an element within a form, then this
        //     will be submitted to the remote server. If this causes the current page
        //     to change, then the Selenium.WebDriver.Support.UI.ISearchContext.NavigateTo*
        //     calls will block until the load is complete. This method will try to find
        //     a form by traversing the DOM upwards from the current element.
        void Submit();
        //
        // Summary:
        //     Simulates typing text into the element.
        //
        // Parameters:
        //   text:
        //     The text to type into the element.
        void SendKeys(string text);
    }
}
namespace Evmeto.WebAutomation
{
    /// <summary>
    /// This is shared by browsers and elements, and Get-WebElement's InputObject accepts either
    /// one.
    /// </summary>
    public interface IWebSearchContext
    {
        //
        // Summary:
        //     Searches for a web element with the specified class name.
        //
        // Parameters:
        //   className:
        //     The class name to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementByClassName(string className);
        //
        // Summary:
        //     Searches for a web element with matching CSS selector.
        //
        // Parameters:
        //   cssSelector:
        //     The CSS selector to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementByCssSelector(string cssSelector);
        //
        // Summary:
        //     Searches for a web element with the specified name.
        //
        // Parameters:
        //   name:
        //     The name to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementByName(string name);
        //
        // Summary:
        //     Searches for a web element with the specified id.
        //
        // Parameters:
        //   id:
        //     The id to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementById(string id);
        //
        // Summary:
        //     Searches for a web element with descendants the links text to the specified
        //     link text.
        //
        // Parameters:
        //   linkText:
        //     The link text to search for.
        //
        //   partial:
        //     If set to true, the search should match elements descending from elements
        //     whose link text contain the specified link text.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementByLinkText(string linkText, bool partial = false);
        //
        // Summary:
        //     Searches for a web element with the specified tag name.
        //
        // Parameters:
        //   tagName:
        //     The tag name to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementByTagName(string tagName);
        //
        // Summary:
        //     Searches for a web element matching the specified XPath.
        //
        // Parameters:
        //   xpath:
        //     The XPath to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IWebElement FindElementByXPath(string xpath);
        //
        // Summary:
        //     Searches for a web element with the specified name.
        //
        // Parameters:
        //   name:
        //     The name to search for.
        //
        // Returns:
        //     The matching web elements found within the current search context.
        IEnumerable<IWebElement> FindElementsByName(string name);
        //
        // Summary:
        //     Searches for a web element with the specified class name.
        //
        // Parameters:
        //   className:
        //     The class name to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IEnumerable<IWebElement> FindElementsByClassName(string className);
        //
        // Summary:
        //     Searches for a web element with matching CSS selector.
        //
        // Parameters:
        //   cssSelector:
        //     The CSS selector to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IEnumerable<IWebElement> FindElementsByCssSelector(string cssSelector);
        //
        // Summary:
        //     Searches for a web element with the specified id.
        //
        // Parameters:
        //   id:
        //     The id to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IEnumerable<IWebElement> FindElementsById(string id);
        //
        // Summary:
        //     Searches for a web element with descendants the links text to the specified
        //     link text.
        //
        // Parameters:
        //   linkText:
        //     The link text to search for.
        //
        //   partial:
        //     If set to true, the search should match elements descending from elements
        //     whose link text contain the specified link text.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IEnumerable<IWebElement> FindElementsByLinkText(string linkText, bool partial = false);
        //
        // Summary:
        //     Searches for a web element with the specified tag name.
        //
        // Parameters:
        //   tagName:
        //     The tag name to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IEnumerable<IWebElement> FindElementsByTagName(string tagName);
        //
        // Summary:
        //     Searches for web elements matching the specified XPath.
        //
        // Parameters:
        //   xpath:
        //     The XPath to search for.
        //
        // Returns:
        //     A matching web element found within the current search context, if present.
        IEnumerable<IWebElement> FindElementsByXPath(string xpath);
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Gets one or more web elements from a web browser or web element.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "WebElement")]
    [OutputType(typeof(IWebElement))]
    public class GetWebElementCommand : PSCmdlet
    {
        /// <summary>
        /// Each search property is mandatory only within its own set, so a call selects exactly one
        /// kind of search.
        /// </summary>
        [Parameter(ParameterSetName = "ByClassName", Mandatory = true)]
        public string ClassName { get; set; }

        [Parameter(ParameterSetName = "ByCssSelector", Mandatory = true)]
        public string CssSelector { get; set; }

        /// <summary>
        /// This switch also names no set, so it applies to every search kind.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter First { get; set; }

        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        public string Id { get; set; }

        /// <summary>
        /// This parameter names no set, so it belongs to every set. It accepts either a browser or
        /// an element, because both implement IWebSearchContext.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public IWebSearchContext InputObject { get; set; }

        [Parameter(ParameterSetName = "ByLinkText", Mandatory = true)]
        public string LinkText { get; set; }

        [Parameter(ParameterSetName = "ByLinkText")]
        public SwitchParameter Partial { get; set; }

        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "ByTagName", Mandatory = true)]
        public string TagName { get; set; }

        [Parameter(ParameterSetName = "ByXPath", Mandatory = true)]
        public string XPath { get; set; }

        /// <summary>
        /// The ProcessRecord() override is used to process a web browser pipelined object.
        /// </summary>
        protected override void ProcessRecord()
        {
            if (First)
            {
                var element = this.FindElement();

                // The single result is written as is, so whatever FindElement returns, including
                // null, is passed on.
                WriteObject(element);
            }
            else
            {
                var elements = this.FindElements();

                // With enumerateCollection, each found element goes down the pipeline separately.
                // An empty result writes nothing at all.
                WriteObject(elements, enumerateCollection: true);
            }
        }

        /// <summary>
        /// Finds one or zero elements in the supplied search context.
        /// </summary>
        private IWebElement FindElement()
        {
            // The case labels must match the ParameterSetName strings on the properties exactly. A
            // new parameter set needs a case here and in FindElements. Otherwise the First path
            // writes null and the other path writes nothing.
            switch (ParameterSetName)
            {
                case "ByName":

                    return InputObject.FindElementByName(Name);

                case "ByClassName":

                    return InputObject.FindElementByClassName(ClassName);

                case "ByCssSelector":

                    return InputObject.FindElementByCssSelector(CssSelector);

                case "ById":

                    return InputObject.FindElementById(Id);

                case "ByLinkText":

                    // Partial is declared only in the ByLinkText set, so it is false for every
                    // other search kind.
                    return InputObject.FindElementByLinkText(LinkText, Partial);

                case "ByTagName":

                    return InputObject.FindElementByTagName(TagName);

                case "ByXPath":

                    return InputObject.FindElementByXPath(XPath);

                default:

                    // Reached only when ParameterSetName matches no case label above.
                    return null;
            }
        }

        /// <summary>
        /// Finds one or more elements in the supplied search context.
        /// </summary>
        private IEnumerable<IWebElement> FindElements()
        {
            switch (ParameterSetName)
            {
                case "ByName":

                    return InputObject.FindElementsByName(Name);

                case "ByClassName":

                    return InputObject.FindElementsByClassName(ClassName);

                case "ByCssSelector":

                    return InputObject.FindElementsByCssSelector(CssSelector);

                case "ById":

                    return InputObject.FindElementsById(Id);

                case "ByLinkText":

                    return InputObject.FindElementsByLinkText(LinkText, Partial);

                case "ByTagName":

                    return InputObject.FindElementsByTagName(TagName);

                case "ByXPath":

                    return InputObject.FindElementsByXPath(XPath);

                default:

                    // An empty array rather than null, so the enumerated write above emits
                    // nothing.
                    return new IWebElement[0];
            }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Invokes a JavaScript in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Invoke, "WebScript")]
    [OutputType(typeof(IWebBrowser))]
    public class InvokeWebScriptCommand : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// Value that indicates the arguments to the code execution.
        /// </summary>
        [Parameter]
        public object[] Arguments { get; set; }

        /// <summary>
        /// Value that indicates the code for the script.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Script { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // Each argument is unwrapped from its PSObject wrapper so the script receives the
            // underlying .NET value rather than the wrapper. When Arguments is omitted, the
            // null-conditional yields null, and that null is passed as the whole params array
            // rather than as a single null argument.
            webBrowser.ExecuteScript(Script, Arguments?.Select(a => a is PSObject psObject ? psObject.BaseObject : a).ToArray());
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.New, "WebBrowser")]
    [OutputType(typeof(IWebBrowser))]
    public class NewWebBrowserCommand : PSCmdlet
    {
        [Parameter]
        public BrowserType BrowserType { get; set; }

        /// <summary>
        /// These are nullable so that an omitted parameter leaves the browser's own timeout
        /// untouched. An explicit zero is still applied.
        /// </summary>
        [Parameter]
        public TimeSpan? PageLoadTimeout { get; set; }

        [Parameter]
        public TimeSpan? SearchTimeout { get; set; }

        /// <summary>
        /// This is optional. When it is absent, the browser is returned without navigating
        /// anywhere.
        /// </summary>
        [Parameter(Position = 0)]
        [ValidateNotNullOrEmpty]
        public Uri Url { get; set; }

        /// <summary>
        /// Overrides BeginProcessing() to add license validation.
        /// </summary>
        protected override void BeginProcessing()
        {
            // This runs once per pipeline, before any browser is created in ProcessRecord.
            var licenseValidator = new LicenseValidator();
            licenseValidator.Validate(Options.ProductKey, new DateTime(2018, 07, 01));
        }

        /// <summary>
        /// The ProcessRecord() override is used to process a web target pipelined object.
        /// </summary>
        protected override void ProcessRecord()
        {
            var webBrowser = this.CreateWebBrowser();

            // The timeouts are applied before the initial navigation, so NavigateTo below already
            // runs under the requested page load timeout. Moving this after navigation would make
            // the first load use the browser's default timeout.
            if (this.SearchTimeout.HasValue)
            {
                webBrowser.WebElementSearchTimeout = this.SearchTimeout.Value;
            }

            if (this.PageLoadTimeout.HasValue)
            {
                webBrowser.PageLoadTimeout = this.PageLoadTimeout.Value;
            }

            // Navigation happens only when a URL was supplied, because the validation attribute
            // applies only to a given value.
            if (this.Url != null)
            {
                // If the initial navigation fails, the new browser would otherwise be left running
                // with no reference to it. It is disposed here, and the exception is then rethrown
                // unchanged with a bare throw, which keeps the original stack.
                try
                {
                    webBrowser.NavigateTo(this.Url);
                }
                catch
                {
                    // The browser is not handed back, so it is closed here rather than left running.
                    webBrowser.Dispose();
                    throw;
                }
            }

            // From here the caller owns the browser and must end it, for example through
            // Remove-WebBrowser, which calls Close.
            WriteObject(webBrowser);
        }

        private IWebBrowser CreateWebBrowser()
        {
            // BrowserType.Default, and any value outside the named members, use the default
            // factory.
            switch (this.BrowserType)
            {
                case BrowserType.InternetExplorer:

                    return WebBrowserFactory.CreateInternetExplorerBrowser();

                case BrowserType.Chrome:

                    return WebBrowserFactory.CreateChromeBrowser();

                case BrowserType.Firefox:

                    return WebBrowserFactory.CreateFirefoxBrowser();

                default:

                    return WebBrowserFactory.CreateDefaultWebBrowser();
            }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Opens a web page in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsCommon.Open, "WebPage")]
    [OutputType(typeof(IWebBrowser))]
    public class OpenWebPageCommand : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// Defines the destination / source file or web address -- the 'Uniform Resource Locator'.
        /// Usually a .htm, .html or .xhtml file containing an HTML document.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateNotNullOrEmpty]
        public Uri Url { get; set; }

        /// <summary>
        /// Processes the specified web browser.
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        /// <exception cref="System.ArgumentNullException">webBrowser</exception>
        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // This rejects a null browser before the URL is used, so the failure names the
            // parameter rather than surfacing as a null reference.
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }

            // Navigation is done in place on the given browser. The base class writes the browser
            // out only when PassThru is set.
            webBrowser.NavigateTo(this.Url);
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Provides a base for cmdlets that process web browsers.
    /// </summary>
    public abstract class ProcessWebBrowserCommandBase : PSCmdlet
    {
        /// <summary>
        /// Gets or sets the web browser to process.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        public IWebBrowser[] InputObject { get; set; }

        /// <summary>
        /// When set, each browser is written back out after processing so that calls can be
        /// chained.
        /// </summary>
        [Parameter]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Overrides BeginProcessing() to add license validation.
        /// </summary>
        protected override void BeginProcessing()
        {
            // The license check runs once per pipeline, before any record is processed. A derived
            // cmdlet that overrides BeginProcessing must call this base method to keep the check.
            var licenseValidator = new LicenseValidator();
            licenseValidator.Validate(Options.ProductKey, new DateTime(2018, 07, 01));
        }

        /// <summary>
        /// The ProcessRecord() override is used to process a web browser pipelined object.
        /// </summary>
        protected override void ProcessRecord()
        {
            // ProcessRecord runs once per pipeline item, and each item may carry several browsers.
            // They are handled in array order. If one throws, the browsers after it in the same
            // array are not processed, and the failing one is not passed through.
            foreach (var webBrowser in InputObject)
            {
                this.ProcessWebBrowser(webBrowser);

                if (this.PassThru)
                {
                    // Output happens only after ProcessWebBrowser returns, so PassThru emits only
                    // browsers that were processed without an exception.
                    this.WriteObject(webBrowser);
                }
            }
        }

        /// <summary>
        /// Processes a web browser.
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        protected abstract void ProcessWebBrowser(IWebBrowser webBrowser);
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Removes the specified web browser.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "WebBrowser")]
    public class RemoveWebBrowserCommand : Cmdlet
    {
        /// <summary>
        /// Value that indicates the web browser to remove.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public IWebBrowser[] InputObject { get; set; }

        /// <summary>
        /// The ProcessRecord() override is used to process a web browser pipelined object.
        /// </summary>
        protected override void ProcessRecord()
        {
            // This closes every browser in each pipeline item. Nothing is written to output.
            foreach (var webBrowser in InputObject)
            {
                // Close ends both the browser and its web driver session.
                webBrowser.Close();
            }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Sends supplied credentials to an alert prompt in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsCommunications.Send, "WebAlertCredential")]
    [OutputType(typeof(IWebBrowser))]
    public class SendWebAlertCredentialCommand : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// The PSCredential object that contains the credentials to send to the web page.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        public PSCredential Credential { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // The whole credential object is handed to the browser, which answers the client-side
            // authentication prompt.
            webBrowser.SendCredentialToAlert(this.Credential);
        }
    }

}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Sends supplied text to the active element of a javascript alert in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsCommunications.Send, "WebAlertKeys")]
    [OutputType(typeof(IWebBrowser))]
    public class SendWebAlertKeysCommand : PSCmdlet
    {
        /// <summary>
        /// Gets or sets the web browser to process.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        public IWebBrowser InputObject { get; set; }

        [Parameter]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// The text is passed unchanged to the alert.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        public string Keys { get; set; }

        protected override void ProcessRecord()
        {
            // This acts on a single browser per pipeline item, not an array as the base class
            // does.
            this.InputObject.SendKeysToAlert(Keys);

            // The browser is written only after the keys were sent without an exception.
            if (this.PassThru)
            {
                this.WriteObject(this.InputObject);
            }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Sets the timeout to use for web element searches in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WebElementSearchTimeout", DefaultParameterSetName = "TimeSpan")]
    [OutputType(typeof(IWebBrowser))]
    public class SetWebElementSearchTimeoutCommand : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// Gets or sets the amount of seconds to use.
        /// </summary>
        [Alias("s")]
        [Parameter(Mandatory = true, ParameterSetName = "Seconds")]
        public int Seconds { get; set; }

        /// <summary>
        /// Gets or sets the timespan to use.
        /// </summary>
        [Parameter(Position = 1, ParameterSetName = "TimeSpan")]
        public TimeSpan TimeSpan { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // The default parameter set is "TimeSpan", and TimeSpan is not mandatory. A call that
            // names neither parameter therefore sets a zero timeout. TimeSpan.FromSeconds resolves
            // to the static method of the System.TimeSpan type even though a property has the same
            // name. For example, -Seconds 30 gives 00:00:30. Negative values are not rejected
            // here.
            webBrowser.WebElementSearchTimeout = (ParameterSetName.Equals("TimeSpan") ? TimeSpan : TimeSpan.FromSeconds(Seconds));
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Sets the timeout to use for web page loads in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WebPageLoadTimeout", DefaultParameterSetName = "TimeSpan")]
    [OutputType(typeof(IWebBrowser))]
    public class SetWebPageLoadTimeout : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// Gets or sets the amount of seconds to use.
        /// </summary>
        [Alias("s")]
        [Parameter(Mandatory = true, ParameterSetName = "Seconds")]
        public int Seconds { get; set; }

        /// <summary>
        /// Gets or sets the timespan to use.
        /// </summary>
        [Parameter(Position = 1, ParameterSetName = "TimeSpan")]
        public TimeSpan TimeSpan { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // This follows the same rule as the search timeout: if neither parameter is given, the
            // timeout becomes TimeSpan.Zero from the default "TimeSpan" set. For example, -Seconds
            // 180 gives 00:03:00.
            webBrowser.PageLoadTimeout = (ParameterSetName.Equals("TimeSpan") ? TimeSpan : TimeSpan.FromSeconds(Seconds));
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.Step, "WebPageBack")]
    [OutputType(typeof(IWebBrowser))]
    public class StepWebPageBackCommand : ProcessWebBrowserCommandBase
    {
        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            webBrowser.NavigateBack();
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Navigates to the URL in the specified web browser forward history stack.
    /// </summary>
    [Cmdlet(VerbsCommon.Step, "WebPageForward")]
    [OutputType(typeof(IWebBrowser))]
    public class StepWebPageForwardCommand : PSCmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public IWebBrowser[] InputObject { get; set; }

        [Parameter]
        public SwitchParameter PassThru { get; set; }

        protected override void ProcessRecord()
        {
            // Browsers are handled in array order. A failure stops the remaining browsers of that
            // item.
            foreach (var webBrowser in InputObject)
            {
                webBrowser.NavigateForward();

                // PassThru output follows only a navigation that completed without an exception.
                if (this.PassThru)
                {
                    WriteObject(webBrowser);
                }
            }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Sets the target to the window name.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WebTarget")]
    [OutputType(typeof(IWebBrowser))]
    public class SetWebTargetCommand : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// Target the active element of the current document.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ActiveElement")]
        public SwitchParameter ActiveElement { get; set; }

        /// <summary>
        /// Target the current JavaScript alert prompt.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Alert")]
        public SwitchParameter Alert { get; set; }

        /// <summary>
        /// Target the top level document.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "DefaultContent")]
        public SwitchParameter DefaultContent { get; set; }

        /// <summary>
        /// Target the specified frame by index, name or element
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Frame")]
        public object Frame { get; set; }

        /// <summary>
        /// Target the current frame's parent frame.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ParentFrame")]
        public SwitchParameter ParentFrame { get; set; }

        /// <summary>
        /// Target the specified window.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Window")]
        [ValidateNotNullOrEmpty]
        public string Window { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
        	// Each switch and value parameter is mandatory in its own set, so the set name
        	// identifies the single requested target.
        	switch (ParameterSetName)
        	{
                case "ParentFrame":
                    webBrowser.SwitchToParentFrame();
                    return;
                    
                case "ActiveElement":
                    webBrowser.SwitchToActiveElement();  
                    return;
                    
                case "Alert":
                    webBrowser.SwitchToAlert();                    
                    return;
                    
                case "DefaultContent":
                    webBrowser.SwitchToDefaultContent();
                    return;
                    
                case "Window":
                    // Window is validated non-empty, and the value is used as a window handle
                    // name.
                    webBrowser.SwitchToWindow(Window);
                    return;
                    
                case "Frame":
                    // PowerShell often hands parameters over wrapped in a PSObject, so the wrapper
                    // is removed first. Without this, the int, string and IWebElement type tests
                    // below would fail for piped or variable-held values, and every such call
                    // would throw.
                    object frame = Frame is PSObject psObject ? psObject.BaseObject : Frame;
                    // Only a boxed Int32 counts as an index. A long, double or numeric string is
                    // not converted, so a string such as "0" is treated as a frame name, and a
                    // long or double reaches the exception below.
                    if (frame is int index)
                    {
                        webBrowser.SwitchToFrame(index);
                    }
                    else if (frame is string name)
                    {
                        webBrowser.SwitchToFrame(name);
                    }
                    else if (frame is IWebElement element)
                    {
                        webBrowser.SwitchToFrame(element);
                    }
                    else
                    {
                    	// Any other type, including null after unwrapping, ends up here.
                    	throw new InvalidOperationException("The Frame parameter must specify an frame element, index or name.");
                    }

                    return;
                    
                // This is reached only for a set name not listed above, and it falls back to the
                // top-level document.
                default:

                    webBrowser.SwitchToDefaultContent();
                    
            	    return;
	        }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Sets the frame of a web page.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WebFrame")]
    [OutputType(typeof(IWebBrowser))]
    public class SetWebFrameCommand : ProcessWebBrowserCommandBase
    {
        /// <summary>
        /// Indicates the frame element to select.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Element")]
        public IWebElement Element { get; set; }

        /// <summary>
        /// Indicates the zero-based index of the frame in the collection of frames to select.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Index")]
        public int Index { get; set; }

        /// <summary>
        /// Indicates the name or ID of the frame to select.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name")]
        public string Name { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // There is no default case, so a set name not listed here leaves the current frame
            // unchanged.
            switch (ParameterSetName)
            {
                case "Element":
                    webBrowser.SwitchToFrame(Element);
                    return;

                case "Index":
                    // The index is zero-based among the page's frames.
                    webBrowser.SwitchToFrame(Index);
                    return;

                case "Name":
                    webBrowser.SwitchToFrame(Name);
                    return;
            }
        }
    }
}
namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Refreshes the current page in the specified web browser.
    /// </summary>
    [Cmdlet(VerbsData.Update, "WebPage")]
    [OutputType(typeof(IWebBrowser))]
    public class UpdateWebPageCommand : ProcessWebBrowserCommandBase
    {
        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            webBrowser.Refresh();
        }
    }
}
namespace Evmeto.WebAutomation.Helpers
{
    /// <summary>
    /// This holds the constants shared by the cmdlets.
    /// </summary>
    public static class Options
    {
        /// <summary>
        /// This is the key passed to LicenseValidator.Validate by the cmdlets' BeginProcessing.
        /// Being a const, it is compiled into every caller, so a change needs those assemblies
        /// rebuilt.
        /// </summary>
        public const String ProductKey = "A6A97ED6-325A-4EAC-B974-650540E66CA1";
    }
}
