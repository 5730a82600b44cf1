/*
 * Maps referral-list elements for PageFactory and opens a referral's details page. The constructor
 * fills the annotated properties from the driver. Apart from that navigation method, the class
 * only exposes locators and two members that return true.
 */
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PageReferralList : PageGlobalElements
    {
        private readonly IWebDriver _driver;

        public PageReferralList(IWebDriver browser)
        {
            _driver = browser;
            Equals(browser, this);
            PageFactory.InitElements(browser, this);
        }

        public bool IsRightPage => true;

        // Page Elements ////////////////////////////////////////////////

        [FindsBy(How = How.Id, Using = "PAWaitingListInquiry_List_0-header-caption")]
        public IWebElement pageNameRefList { get; set; }

        [FindsBy(How = How.Id, Using = "PAWaitingListInquiry_List_0-section-0-caption")]
        public IWebElement pageNamepatientRefList { get; set; }

        /// <summary>
        /// Both referral links use the same row-1 id, so they find the same element. Row 1 is taken
        /// as any referral and also as the updated initial one.
        /// </summary>
        [FindsBy(How = How.Id, Using = "PAWaitingListInquiry_List_0-row-1-item-Name")]
        public IWebElement linkReferralAny { get; set; }

        [FindsBy(How = How.Id, Using = "PAWaitingListInquiry_List_0-row-1-item-Name")]
        public IWebElement linkReferralInitialUpdated { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'OneThreeFour')]")]
        public IWebElement referralStatusInitial { get; set; }

        ////////////////////////////////////////////////////////////////

        public bool Temp()
        {
            return true;
        }
        public PageReferralDetails NavigateToReferralDetailsStatusInitial()
        {
            // Clicks the row-1 referral, waits three seconds for the details to load, and then
            // builds PageReferralDetails from SharedTestMethods.Driver.
            linkReferralInitialUpdated.Click();
            Thread.Sleep(3000);
            return new PageReferralDetails(SharedTestMethods.Driver);
        }
    }
}
