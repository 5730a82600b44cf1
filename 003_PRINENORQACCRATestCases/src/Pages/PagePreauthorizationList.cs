/*
 * Page object for the preauthorization list screen. It stores the driver and has PageFactory bind
 * pageNamePreauthorization, which is found by any element containing 'Preauthorization List',
 * along with the inherited shared locators.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PagePreauthorizationList : PageGlobalElements
    {
        private readonly IWebDriver _driver;

        public PagePreauthorizationList(IWebDriver browser)
        {
            this._driver = browser;

            //Check that we're on the right page.
            if (!browser.Equals(this))
                PageFactory.InitElements(browser, this);
        }

        #region Text Page Preauthorization List 
        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Preauthorization List')]")]
        public IWebElement pageNamePreauthorization { get; set; }

        #endregion Text Page Preauthorization List
    }
}
