/*
 * Wraps a Selenium element together with the browser that owns it, so the PowerShell element
 * commands can act on it and search beneath it. Most actions first call CheckWebBrowser, which
 * throws WebBrowserClosedException once the owner reports IsClosed. They then make the Selenium
 * call inside a try that rethrows a WebDriverException as WebAutomationException, carrying only
 * the message. Option handling builds a fresh SelectElement on each call. Elements returned from
 * here are wrapped again by CreateWebElement with the same Browser, so the closed check follows
 * them down the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evmeto.IntegrationModule.Common.Extensions;
using Evmeto.WebAutomation.Exceptions;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

namespace Evmeto.WebAutomation.Core
{
    /// <summary>
    /// Implements both the element and search-context interfaces, so the Find methods let scripts
    /// search within this element.
    /// </summary>
    public sealed class WebElement : IWebElement, IWebSearchContext
    {
        /// <summary>
        /// Both arguments are required, and a null for either throws ArgumentNullException, so a
        /// constructed WebElement always has both.
        /// </summary>
        public WebElement(IWebBrowser webBrowser, OpenQA.Selenium.IWebElement webElement)
        {
            Browser = webBrowser ?? throw new ArgumentNullException("webBrowser");
            InternalElement = webElement ?? throw new ArgumentNullException("webElement");
        }

        /// <summary>
        /// The browser this element came from. CheckWebBrowser reads its IsClosed before each
        /// guarded action.
        /// </summary>
        internal IWebBrowser Browser { get; }

        /// <summary>
        /// The underlying Selenium element. Every action and property of this class forwards to it.
        /// </summary>
        internal OpenQA.Selenium.IWebElement InternalElement { get; }

        public void Clear()
        {
            CheckWebBrowser();

            InternalElement.Clear();
        }

        public void ClearOptionByIndex(int index)
        {
            CheckWebBrowser();

            try
            {
                // A new SelectElement is built for each call, so nothing is kept between calls.
                // Its constructor throws UnexpectedTagNameException, a WebDriverException, when
                // the element is not a select, and the catch below handles that.
                var selectElement = new SelectElement(InternalElement);
                selectElement.DeselectByIndex(index);
            }
            catch (WebDriverException exc)
            {
                // Only the message is carried over. The original exception and its stack are not
                // attached to the new one.
                throw new WebAutomationException(exc.Message);
            }
        }

        public void ClearOptionByText(string text)
        {
            CheckWebBrowser();

            try
            {
                var selectElement = new SelectElement(InternalElement);
                selectElement.DeselectByText(text);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public void ClearOptionByValue(string value)
        {
            CheckWebBrowser();

            try
            {
                var selectElement = new SelectElement(InternalElement);
                selectElement.DeselectByValue(value);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public void ClearSelection()
        {
            CheckWebBrowser();

            try
            {
                var selectElement = new SelectElement(InternalElement);
                // Deselecting everything is attempted only on a multi-select. On a single select
                // the method returns without changing anything.
                if (selectElement.IsMultiple)
                {
                    selectElement.DeselectAll();
                }
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        /// <summary>
        /// The browser check sits inside the try here, but WebBrowserClosedException is not a
        /// WebDriverException, so it still passes through unwrapped.
        /// </summary>
        public void Click()
        {
            try
            {
                CheckWebBrowser();
                InternalElement.Click();
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public string GetAttribute(string attributeName)
        {
            // The name is checked before the browser, so an empty name throws ArgumentException
            // even when the browser is already closed.
            if (string.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentException("Attribute name cannot be null or empty");
            }

            try
            {
                CheckWebBrowser();
                return InternalElement.GetAttribute(attributeName);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public string GetCssValue(string propertyName)
        {
            // The order matches GetAttribute: the argument check comes first, then the browser
            // check inside the try.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("Property name cannot be null or empty)");
            }

            try
            {
                CheckWebBrowser();
                return InternalElement.GetCssValue(propertyName);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public IEnumerable<IWebElement> GetOptions()
        {
            try
            {
                CheckWebBrowser();

                var selectElement = new SelectElement(InternalElement);

                // Options is read inside the try, so the driver lookup is covered by the catch.
                // Select only defers the wrapping, which happens as the caller enumerates.
                return selectElement.Options.Select(CreateWebElement);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public IWebElement GetSelectedOption()
        {
            try
            {
                CheckWebBrowser();

                var selectElement = new SelectElement(InternalElement);
                return CreateWebElement(selectElement.SelectedOption);
            }
            catch (NoSuchElementException)
            {
                // SelectedOption throws NoSuchElementException when no option is selected. That
                // catch must come before the WebDriverException catch because
                // NoSuchElementException is its subclass, and it turns the case into a null
                // result.
                return null;
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public IEnumerable<IWebElement> GetSelectedOptions()
        {
            try
            {
                CheckWebBrowser();

                var selectElement = new SelectElement(InternalElement);

                // AllSelectedOptions is fetched inside the try. An empty selection gives an empty
                // sequence, not null.
                return selectElement.AllSelectedOptions.Select(CreateWebElement);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        /// <summary>
        /// These properties read InternalElement directly and skip both CheckWebBrowser and the
        /// exception wrapping the methods use.
        /// </summary>
        public bool IsDisplayed => InternalElement.Displayed;

        public bool IsEnabled => InternalElement.Enabled;

        public bool IsSelected => InternalElement.Selected;

        public Point Location => InternalElement.Location;

        public void SelectOptionByIndex(int index)
        {
            CheckWebBrowser();

            try
            {
                var selectElement = new SelectElement(InternalElement);
                selectElement.SelectByIndex(index);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public void SelectOptionByText(string text)
        {
            CheckWebBrowser();

            try
            {
                var selectElement = new SelectElement(InternalElement);
                selectElement.SelectByText(text);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public void SelectOptionByValue(string value)
        {
            CheckWebBrowser();

            try
            {
                var selectElement = new SelectElement(InternalElement);
                selectElement.SelectByValue(value);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public void SendKeys(string text)
        {
            CheckWebBrowser();

            try
            {
                InternalElement.SendKeys(text);
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public Size Size => InternalElement.Size;

        public void Submit()
        {
            CheckWebBrowser();

            try
            {
                InternalElement.Submit();
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        public string TagName => InternalElement.TagName;

        public string Text => InternalElement.Text;

        public IWebElement FindElementByClassName(string className)
        {
            // Each single-element finder checks the browser and then goes through FindElement,
            // which gives null when nothing matches.
            CheckWebBrowser();
            return FindElement(By.ClassName(className));
        }

        public IWebElement FindElementByCssSelector(string cssSelector)
        {
            CheckWebBrowser();
            return FindElement(By.CssSelector(cssSelector));
        }

        public IWebElement FindElementById(string id)
        {
            CheckWebBrowser();
            return FindElement(By.Id(id));
        }

        public IWebElement FindElementByLinkText(string linkText, bool partial = false)
        {
            CheckWebBrowser();

            // partial switches between a substring match and an exact match on the link text.
            return partial
                ? FindElement(By.PartialLinkText(linkText))
                : FindElement(By.LinkText(linkText));
        }

        public IWebElement FindElementByName(string name)
        {
            CheckWebBrowser();
            return FindElement(By.Name(name));
        }

        public IWebElement FindElementByTagName(string tagName)
        {
            CheckWebBrowser();
            return FindElement(By.TagName(tagName));
        }

        public IWebElement FindElementByXPath(string xpath)
        {
            CheckWebBrowser();
            return FindElement(By.XPath(xpath));
        }

        public IEnumerable<IWebElement> FindElementsByClassName(string className)
        {
            CheckWebBrowser();
            return FindElements(By.ClassName(className));
        }

        public IEnumerable<IWebElement> FindElementsByCssSelector(string cssSelector)
        {
            CheckWebBrowser();
            return FindElements(By.CssSelector(cssSelector));
        }

        public IEnumerable<IWebElement> FindElementsById(string id)
        {
            CheckWebBrowser();
            return FindElements(By.Id(id));
        }

        public IEnumerable<IWebElement> FindElementsByLinkText(string linkText, bool partial = false)
        {
            CheckWebBrowser();

            // Both branches keep only links whose Text passes IsNotNullOrEmpty. Where runs lazily,
            // so Text is read for each element as the caller enumerates, after this method has
            // returned.
            return partial
                ? FindElements(By.PartialLinkText(linkText)).Where(x => x.Text.IsNotNullOrEmpty())
                : FindElements(By.LinkText(linkText)).Where(x => x.Text.IsNotNullOrEmpty());
        }

        public IEnumerable<IWebElement> FindElementsByName(string name)
        {
            CheckWebBrowser();
            return FindElements(By.Name(name));
        }

        public IEnumerable<IWebElement> FindElementsByPartialLinkText(string linkText)
        {
            CheckWebBrowser();
            // This finder applies no text filter, unlike FindElementsByLinkText with partial set
            // to true.
            return FindElements(By.PartialLinkText(linkText));
        }

        public IEnumerable<IWebElement> FindElementsByTagName(string tagName)
        {
            CheckWebBrowser();
            return FindElements(By.TagName(tagName));
        }

        public IEnumerable<IWebElement> FindElementsByXPath(string xpath)
        {
            CheckWebBrowser();
            return FindElements(By.XPath(xpath));
        }

        void CheckWebBrowser()
        {
            // Asks the owning browser for its state on every call, so an element obtained earlier
            // starts failing as soon as that browser closes.
            if (Browser.IsClosed)
            {
                throw new WebBrowserClosedException();
            }
        }

        /// <summary>
        /// The new wrapper shares this element's Browser, so found children and options keep the
        /// same closed check.
        /// </summary>
        IWebElement CreateWebElement(OpenQA.Selenium.IWebElement webElement) =>
            new WebElement(Browser, webElement);

        IWebElement FindElement(By method)
        {
            try
            {
                // NoSuchElementException is caught first so that a search with no match gives
                // null. Any other driver failure becomes WebAutomationException.
                return CreateWebElement(InternalElement.FindElement(method));
            }
            catch (NoSuchElementException)
            {
                return null;
            }
            catch (WebDriverException exc)
            {
                throw new WebAutomationException(exc.Message);
            }
        }

        // This method will never return null.
        IEnumerable<IWebElement> FindElements(By method) =>
            InternalElement.FindElements(method).Select(CreateWebElement);
   }
}
