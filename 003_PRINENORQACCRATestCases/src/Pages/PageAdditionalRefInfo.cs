/*
 * Page object for the additional referral information screen. PageFactory binds namePatientContact
 * to the contact list header id, which tests read to confirm the screen opened, and IsRightPage
 * returns true unconditionally.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PageAdditionalRefInfo
    {
        private readonly IWebDriver _driver;

        public PageAdditionalRefInfo(IWebDriver browser)
        {
            _driver = browser;

            //Check that we're on the right page.
            if (!browser.Equals(this))
                PageFactory.InitElements(browser, this);
        }

        public bool IsRightPage
        {
            get
            {
                return true;
            }
        }

        [FindsBy(How = How.Id, Using = "PAEnquiryContact_List_0-header-caption")]
        public IWebElement namePatientContact { get; set; }
        
    }
}
