namespace Evmeto.WebAutomation.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Management.Automation;
    using System.Net;

    using Evmeto.IntegrationModule.Common.Extensions;
    using Evmeto.WebAutomation.Exceptions;
    using Evmeto.WebAutomation.Helpers;

    using OpenQA.Selenium;
    using OpenQA.Selenium.Support.Extensions;

    using Cookie = System.Net.Cookie;
    using IWebElement = Evmeto.WebAutomation.IWebElement;

    /// <summary>
    /// Class WebBrowser.
    /// </summary>
    /// <seealso cref="Evmeto.WebAutomation.IWebBrowser" />
    public sealed class WebBrowser : IWebBrowser, IDisposable, IWebSearchContext
    {
        #region Private members

        /// <summary>
        /// The web driver
        /// </summary>
        private readonly IWebDriver _webDriver;

        #endregion Private members

        #region Constructors and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebBrowser"/> class.
        /// </summary>
        /// <param name="webDriver">Web driver instance.</param>
        /// <exception cref="ArgumentNullException">webDriver</exception>
        public WebBrowser(IWebDriver webDriver)
        {
            // Every member relies on a driver being present, so null is rejected once here instead
            // of being checked on each call.
            _webDriver = webDriver ?? throw new ArgumentNullException(nameof(webDriver));
        }

        #endregion Constructors and destructor

        #region Other members

        /// <summary>
        /// Gets the title of the web page.
        /// </summary>
        public string Title => _webDriver.Title;

        /// <summary>
        /// Gets the URL.
        /// </summary>
        public string Url => _webDriver.Url;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Quits the driver and marks the instance closed; GC.SuppressFinalize then stops the
            // finalizer from running.
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Accepts the alert.
        /// </summary>
        public void AcceptAlert()
        {
            // Each public operation first throws WebBrowserClosedException once Dispose has run,
            // before touching the driver.
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().Alert().Accept();
            }
            catch (WebDriverException ex)
            {
                // Driver errors are rewrapped with only their message; the original exception is
                // not kept as the inner exception.
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Adds the cookie.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        public void AddCookie(Cookie cookie)
        {
            CheckDisposed();

            try
            {
                // The Selenium cookie is built from Name, Value, Domain, Path and Expires only;
                // other System.Net.Cookie fields such as Secure or HttpOnly are not carried over.
                // Expires of DateTime.MinValue (unset) gives a session cookie, with no expiry.
                var internalCookie = new OpenQA.Selenium.Cookie(
                    cookie.Name, cookie.Value, cookie.Domain, cookie.Path,
                    cookie.Expires == DateTime.MinValue ? (DateTime?)null : cookie.Expires);
                _webDriver.Manage().Cookies.AddCookie(internalCookie);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            CheckDisposed();

            try
            {
                // Quit ends the whole driver session, while CloseWebPage closes only the current
                // window.
                _webDriver.Quit();
                IsClosed = true;
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Closes the web page.
        /// </summary>
        public void CloseWebPage()
        {
            CheckDisposed();

            try
            {
                _webDriver.Close();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Name of the current window handle.
        /// </summary>
        /// <value>The name of the current window handle.</value>
        public string CurrentWindowHandle => _webDriver.CurrentWindowHandle;

        /// <summary>
        /// Dismisses the alert.
        /// </summary>
        public void DismissAlert()
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().Alert().Dismiss();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Gets the text of the alert.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetAlertText()
        {
            CheckDisposed();

            try
            {
                return _webDriver.SwitchTo().Alert().Text;
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Executes the script.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="arguments">The arguments.</param>
        /// <exception cref="ArgumentException">The script parameter cannot be null or empty</exception>
        public void ExecuteScript(string script, params object[] arguments)
        {
            // Unlike the other operations, this one does not call CheckDisposed, so a closed
            // browser fails inside the driver instead of with WebBrowserClosedException.
            if (script.IsNullOrEmpty())
            {
                throw new ArgumentException("The script parameter cannot be null or empty");
            }

            try
            {
                _webDriver.ExecuteJavaScript(script,
                    arguments?.Select(a => a is WebElement webElement ? webElement.InternalElement : a).ToArray());
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Gets the cookie.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Net.Cookie.</returns>
        public Cookie GetCookie(string name)
        {
            CheckDisposed();

            try
            {
                var internalCookie = _webDriver.Manage().Cookies.GetCookieNamed(name);
                // A missing cookie is returned as null instead of raising an exception.
                return internalCookie == null ? null : CreateCookie(internalCookie);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is closed.
        /// </summary>
        public bool IsClosed { get; private set; }

        /// <summary>
        /// Lists the cookies.
        /// </summary>
        /// <returns>System.Collections.Generic.IEnumerable&lt;System.Net.Cookie&gt;.</returns>
        public IEnumerable<Cookie> ListCookies()
        {
            CheckDisposed();

            try
            {
                var internalCookies = _webDriver.Manage().Cookies.AllCookies;
                // The Select is lazy, so cookies are converted when enumerated, which happens
                // outside this try block.
                return internalCookies.Select(CreateCookie);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Navigates the back.
        /// </summary>
        public void NavigateBack()
        {
            CheckDisposed();

            try
            {
                _webDriver.Navigate().Back();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Navigates the forward.
        /// </summary>
        public void NavigateForward()
        {
            CheckDisposed();

            try
            {
                _webDriver.Navigate().Forward();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Navigates to.
        /// </summary>
        /// <param name="url">The URL.</param>
        public void NavigateTo(string url)
        {
            // The string overload parses through Uri, so a malformed string throws
            // UriFormatException before any driver call.
            NavigateTo(new Uri(url));
        }

        /// <summary>
        /// Navigates to.
        /// </summary>
        /// <param name="url">The URL.</param>
        public void NavigateTo(Uri url)
        {
            CheckDisposed();

            try
            {
                // UriBuilder fills in a scheme when none was given; the http fallback below covers
                // an empty scheme.
                var urlBuilder = new UriBuilder(url);

                if (string.IsNullOrEmpty(urlBuilder.Scheme))
                {
                    urlBuilder.Scheme = "http";
                }

                _webDriver.Navigate().GoToUrl(urlBuilder.Uri);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets the page load timeout.
        /// </summary>
        /// <value>The page load timeout.</value>
        public TimeSpan PageLoadTimeout
        {
            // The timeout properties do not call CheckDisposed and are not wrapped, so driver
            // errors surface unchanged.
            get => _webDriver.Manage().Timeouts().PageLoad;
            set => _webDriver.Manage().Timeouts().PageLoad = value;
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public void Refresh()
        {
            CheckDisposed();

            try
            {
                _webDriver.Navigate().Refresh();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Removes all cookies.
        /// </summary>
        public void RemoveAllCookies()
        {
            CheckDisposed();

            try
            {
                _webDriver.Manage().Cookies.DeleteAllCookies();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Removes the cookie.
        /// </summary>
        /// <param name="name">The name.</param>
        public void RemoveCookie(string name)
        {
            CheckDisposed();

            try
            {
                _webDriver.Manage().Cookies.DeleteCookieNamed(name);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Sends the credential to alert.
        /// </summary>
        /// <param name="credential">The credential.</param>
        public void SendCredentialToAlert(PSCredential credential)
        {
            CheckDisposed();

            try
            {
                // The password becomes a plain managed string here because the driver API accepts
                // only strings.
                var password = credential.Password.ConvertToUnsecureString();
                _webDriver.SwitchTo().Alert().SetAuthenticationCredentials(
                    credential.UserName, password);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Sends the keys to alert.
        /// </summary>
        /// <param name="keys">The keys.</param>
        public void SendKeysToAlert(string keys)
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().Alert().SendKeys(keys);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to active element.
        /// </summary>
        /// <exception cref="WebAutomationException"></exception>
        public void SwitchToActiveElement()
        {
            CheckDisposed();

            try
            {
                // The active element returned by the driver is discarded; this call only checks
                // that switching succeeds.
                _webDriver.SwitchTo().ActiveElement();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to alert.
        /// </summary>
        public void SwitchToAlert()
        {
            CheckDisposed();

            try
            {
                // Switching to the alert with no alert open raises a driver error, which becomes a
                // WebAutomationException.
                _webDriver.SwitchTo().Alert();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to default content.
        /// </summary>
        public void SwitchToDefaultContent()
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().DefaultContent();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to frame.
        /// </summary>
        /// <param name="index">The index.</param>
        public void SwitchToFrame(int index)
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().Frame(index);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to frame.
        /// </summary>
        /// <param name="name">The name.</param>
        public void SwitchToFrame(string name)
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().Frame(name);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to frame.
        /// </summary>
        /// <param name="webElement">The web element.</param>
        public void SwitchToFrame(IWebElement webElement)
        {
            CheckDisposed();

            try
            {
                // Only WebElement instances from this library are accepted; any other IWebElement
                // implementation fails the cast with InvalidCastException, which is not wrapped.
                _webDriver.SwitchTo().Frame(((WebElement)webElement).InternalElement);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to parent frame.
        /// </summary>
        public void SwitchToParentFrame()
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().ParentFrame();
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Switches to window.
        /// </summary>
        /// <param name="windowName">The name of the window.</param>
        public void SwitchToWindow(string windowName)
        {
            CheckDisposed();

            try
            {
                _webDriver.SwitchTo().Window(windowName);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Gets or sets the web element search timeout.
        /// </summary>
        /// <value>The web element search timeout.</value>
        public TimeSpan WebElementSearchTimeout
        {
            // Implicit wait applies to every FindElement and FindElements call below, so raising
            // it lengthens each lookup that finds nothing.
            get => _webDriver.Manage().Timeouts().ImplicitWait;
            set => _webDriver.Manage().Timeouts().ImplicitWait = value;
        }

        /// <summary>
        /// Gets a collection of the window handles available to the browser.
        /// </summary>
        public IEnumerable<string> WindowHandles => _webDriver.WindowHandles;

        /// <summary>
        /// Checks if web browser is closed.
        /// </summary>
        /// <exception cref="WebBrowserClosedException">The web browser has been closed</exception>
        public void CheckDisposed()
        {
            if (IsClosed)
            {
                throw new WebBrowserClosedException();
            }
        }

        /// <summary>
        /// Takes a screen shot.
        /// </summary>
        /// <param name="fileName">Name of the file to save.</param>
        /// <param name="imageFormat">
        /// The image format. Only applicable to .bmp, .gif, .jpeg, .pngh or .tiff files.
        /// If not specify, the imageFormat will be determine from the file name
        /// </param>
        /// <exception cref="WebAutomationException">Cannot determine the image file imageFormat from the extension {extension}.</exception>
        public void TakeScreenShot(string fileName, System.Drawing.Imaging.ImageFormat imageFormat = null)
        {
            CheckDisposed();

            try
            {
                // An explicit format takes precedence; otherwise the format is inferred from the
                // file name extension.
                var screenshotImageFormat = imageFormat != null ?
                                                imageFormat.ConvertToScreenShotImageFormat() :
                                                GetScreenshotImageFormat(fileName);
                _webDriver.TakeScreenshot().SaveAsFile(fileName, screenshotImageFormat);
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Gets the screenshot image imageFormat.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>ScreenshotImageFormat.</returns>
        /// <exception cref="WebAutomationException">
        /// Failed to determine image imageFormat from filename
        /// or
        /// Cannot determine the image file imageFormat from the extension {extension}.
        /// </exception>
        private static ScreenshotImageFormat GetScreenshotImageFormat(string fileName)
        {
            // Path.GetExtension returns null only for a null file name, and returns an empty
            // string when there is no extension, which reaches the default case below.
            var extension = Path.GetExtension(fileName);

            if (extension == null)
            {
                throw new WebAutomationException(
                    "Failed to determine image imageFormat from filename");
            }

            // The comparison ignores case, so "Shot.PNG" maps to Png; both short and long
            // spellings are accepted for JPEG and TIFF.
            switch (extension.ToLowerInvariant())
            {
                case ".bmp":
                    return ScreenshotImageFormat.Bmp;

                case ".gif":
                    return ScreenshotImageFormat.Gif;

                case ".jpg":
                case ".jpeg":
                    return ScreenshotImageFormat.Jpeg;

                case ".png":
                    return ScreenshotImageFormat.Png;

                case ".tiff":
                case ".tif":
                    return ScreenshotImageFormat.Tiff;

                default:
                    throw new WebAutomationException(
                        $"Cannot determine the image file imageFormat from the extension {extension}.");
            }
        }

        /// <summary>
        /// Creates the cookie.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns>System.Net.Cookie.</returns>
        private static Cookie CreateCookie(OpenQA.Selenium.Cookie cookie)
        {
            // System.Net.Cookie takes path before domain, the reverse of the Selenium constructor
            // used in AddCookie. A cookie with no expiry gets DateTime.MinValue, which
            // System.Net.Cookie treats as a session cookie.
            return new Cookie(cookie.Name, cookie.Value, cookie.Path, cookie.Domain)
                   {
                       Expires = cookie.Expiry ?? DateTime.MinValue
                   };
        }

        /// <summary>
        /// Creates the web element.
        /// </summary>
        /// <param name="webElement">The web element.</param>
        /// <returns>IWebElement.</returns>
        private IWebElement CreateWebElement(OpenQA.Selenium.IWebElement webElement)
        {
            return new WebElement(this, webElement);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged
        /// resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Makes Dispose idempotent, so explicit disposal followed by the finalizer, or
            // repeated Dispose calls, quit the driver once.
            if (IsClosed)
            {
                return;
            }

            // The driver is a managed object, so it is quit only on Dispose; from the finalizer it
            // may already be finalized, and an exception there would end the process.
            if (disposing)
            {
                _webDriver.Quit();
            }

            IsClosed = true;
        }

        /// <summary>
        /// Finds the element.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <returns>IWebElement, or <c>null</c> if no element is found.</returns>
        private IWebElement FindElement(By method)
        {
            CheckDisposed();

            try
            {
                // A lookup that finds nothing returns null to callers instead of throwing, after
                // the implicit wait has elapsed.
                return CreateWebElement(_webDriver.FindElement(method));
            }
            catch (NoSuchElementException)
            {
                return null;
            }
            catch (WebDriverException ex)
            {
                throw new WebAutomationException(ex.Message);
            }
        }

        /// <summary>
        /// Finds the elements.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <returns>System.Collections.Generic.IEnumerable&lt;IWebElement&gt;.</returns>
        private IEnumerable<IWebElement> FindElements(By method)
        {
            // No CheckDisposed or exception wrapping here, and the wrapping is lazy; an empty
            // result is an empty sequence rather than null.
            return _webDriver.FindElements(method).Select(CreateWebElement);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="WebBrowser"/> class.
        /// </summary>
        ~WebBrowser()
        {
            // Runs only when Dispose was not called; it marks the browser closed without touching
            // the driver.
            Dispose(false);
        }

        #endregion Other members

        #region IWebSearchContext

        /// <summary>
        /// Finds the element by class name.
        /// </summary>
        /// <param name="className">Name of the class.</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementByClassName(string className)
        {
            return FindElement(By.ClassName(className));
        }

        /// <summary>
        /// Finds the element by CSS selector.
        /// </summary>
        /// <param name="cssSelector">The CSS selector.</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementByCssSelector(string cssSelector)
        {
            return FindElement(By.CssSelector(cssSelector));
        }

        /// <summary>
        /// Finds the element by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementById(string id)
        {
            return FindElement(By.Id(id));
        }

        /// <summary>
        /// Finds the element by link text.
        /// </summary>
        /// <param name="linkText">The link text.</param>
        /// <param name="partial">if set to <c>true</c> [partial].</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementByLinkText(string linkText, bool partial = false)
        {
            return FindElement(partial ? By.PartialLinkText(linkText) : By.LinkText(linkText));
        }

        /// <summary>
        /// Finds the element by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementByName(string name)
        {
            return FindElement(By.Name(name));
        }

        /// <summary>
        /// Finds the element by tag name.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementByTagName(string tagName)
        {
            return FindElement(By.TagName(tagName));
        }

        /// <summary>
        /// Finds the element by XPath.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <returns>IWebElement.</returns>
        public IWebElement FindElementByXPath(string xpath)
        {
            return FindElement(By.XPath(xpath));
        }

        /// <summary>
        /// Finds the element by class name.
        /// </summary>
        /// <param name="className">Name of the class.</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsByClassName(string className)
        {
            return FindElements(By.ClassName(className));
        }

        /// <summary>
        /// Finds the element by CSS selector.
        /// </summary>
        /// <param name="cssSelector">The CSS selector.</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsByCssSelector(string cssSelector)
        {
            return FindElements(By.CssSelector(cssSelector));
        }

        /// <summary>
        /// Finds the element by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsById(string id)
        {
            return FindElements(By.Id(id));
        }

        /// <summary>
        /// Finds the element by link text.
        /// </summary>
        /// <param name="linkText">The link text.</param>
        /// <param name="partial">if set to <c>true</c> [partial].</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsByLinkText(string linkText, bool partial = false)
        {
            // Matches whose visible text is empty, such as hidden links, are dropped; each Text
            // read is a further driver call per element.
            return FindElements(partial ? By.PartialLinkText(linkText) : By.LinkText(linkText))
                .Where(x => x.Text.IsNotNullOrEmpty());
        }

        /// <summary>
        /// Finds the element by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsByName(string name)
        {
            return FindElements(By.Name(name));
        }

        /// <summary>
        /// Finds the element by tag name.
        /// </summary>
        /// <param name="tagName">Name of the tag.</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsByTagName(string tagName)
        {
            return FindElements(By.TagName(tagName));
        }

        /// <summary>
        /// Finds the element by XPath.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <returns>IWebElement.</returns>
        public IEnumerable<IWebElement> FindElementsByXPath(string xpath)
        {
            return FindElements(By.XPath(xpath));
        }

        #endregion IWebSearchContext
    }
}
