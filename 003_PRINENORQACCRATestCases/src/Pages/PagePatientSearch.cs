/*
 * Describes the patient search page for PageFactory: the header, the logged-in staff name, the
 * last-name and first-name inputs and the find button, added to the elements of
 * PageGlobalElements. IsRightPage and Temp return true without checking anything.
 * NavigateToPageReferralList moves on to the referral list and hands back its page object.
 */
using System.Threading;
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PagePatientSearch : PageGlobalElements
    {
        private readonly IWebDriver _driver;

        public PagePatientSearch(IWebDriver browser)
        {
            _driver = browser;
            Equals(browser, this);
            PageFactory.InitElements(browser, this);
        }

        public bool IsRightPage => true;

        // Page Elements ////////////////////////////////////////////////

        [FindsBy(How = How.Id, Using = "PAPerson_Find_0-header-caption")]
        public IWebElement pageNamePatientSearch { get; set; }

        /// <summary>
        /// Matches the profile toggle's ng-binding span only when it holds this staff-member text,
        /// so a test can confirm which user is logged in.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//*[@id='tc_NavBar-misc-profileToggle']//span[contains(@class,'ng-binding')][contains(text(),'PRINENOR CC Staff Member')]")]
        public IWebElement userNameVACCStaffMember { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Patient Search')]")]
        public IWebElement moduleNamePatientSearch { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Find_0-item-PAPERName")]
        public IWebElement inputLastName { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Find_0-item-PAPERName2")]
        public IWebElement inputFirstName { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Find_0-button-find1")]
        public IWebElement btnFind { get; set; }
        

        ////////////////////////////////////////////////////////////////

        public bool Temp()
        {
            return true;
        }
        /// <summary>
        /// Clicks the main-menu link and then the referral-list link, which this class inherits
        /// from PageGlobalElements, with fixed waits so the menu can open first. The new page
        /// object is built from SharedTestMethods.Driver and not from _driver.
        /// </summary>
        public PageReferralList NavigateToPageReferralList()
        {
            linkMainMenu.Click();
            Thread.Sleep(2000);
            linkReferralList.Click();
            Thread.Sleep(3000);
            return new PageReferralList(SharedTestMethods.Driver);
        }
    }
}
