/*
 * Page object for the Inquiry Selection screen, with one element: the page-name caption, matched
 * by its visible text. The constructor binds that locator through PageFactory against the supplied
 * driver, so tests can check that the screen loaded.
 */
using System;
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;
using OpenQA.Selenium.Support.UI;


namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PageInquirySelection : PageGlobalElements
    {
        private readonly IWebDriver _driver;
        public PageInquirySelection(IWebDriver browser)
        {
            _driver = browser;
            this.Equals(browser);
            PageFactory.InitElements(browser, this);
        }

        public bool IsRightPage
        {
            get { return true; }
        }

        //Page Name Inquiry Selection
        [FindsByAttribute(How = How.XPath,Using = "//span[contains(text(),'Inquiry Selection')]")]
        public IWebElement pageNameInquirySelection { get; set; }
    }
}
