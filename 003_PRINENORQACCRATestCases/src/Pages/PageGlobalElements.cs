/*
 * Base class holding locators for elements shared across screens: the user name button, the
 * breadcrumb toggle and trail entries, the back-to-referral-details link, main menu entries and
 * the banner action button. Derived page objects run PageFactory over these properties, and Exists
 * offers a lookup through _driver that does not throw when nothing matches.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public abstract class PageGlobalElements
    {
        /// <summary>
        /// Never assigned in this class, so Exists relies on a derived class setting it before the
        /// method is called.
        /// </summary>
        protected IWebDriver _driver;

        [FindsBy(How = How.Id, Using = "SSUserName_0-button-Logon")]
        public IWebElement linkUserName { get; set; }

        [FindsBy(How = How.Id, Using = "tc_Breadcrumbs-toggleIcon")]
        public IWebElement linkBreadCrumbs { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Back to: Referral Details')]")]
        public IWebElement backToReferralDetails { get; set; }     

        /// <summary>
        /// The trail entries use an absolute path from body, so they match only while the
        /// breadcrumb list sits at that position in the page; the text test then picks the entry by
        /// its label.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "/html/body/div[3]/div[2]/div/ul/li[contains(text(),'Referral List')]")]
        public IWebElement brdcrmbReferralList { get; set; }

        [FindsBy(How = How.XPath, Using = "/html/body/div[3]/div[2]/div/ul/li[contains(text(),'Referral Details')]")]
        public IWebElement brdcrmbReferralDetails { get; set; }

        [FindsBy(How = How.XPath, Using = "/html/body/div[3]/div[2]/div/ul/li[contains(text(),'Additional Referral Information')]")]
        public IWebElement brdcrmbAdditionalReferralInformation { get; set; }

        /// <summary>
        /// contains(text(), ...) matches any element whose text includes the phrase, and the first
        /// match in document order is used, so 'Referral List' can also hit a heading or trail
        /// entry with that text.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Referral List')]")]
        public IWebElement linkReferralList { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Task List')]")]
        public IWebElement linkTaskList { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Find Referrals')]")]
        public IWebElement linkFindReferrals { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Find Referral by Patient')]")]
        public IWebElement linkFindReferralByPatient { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Insights')]")]
        public IWebElement linkInsights { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Reports')]")]
        public IWebElement linkReports { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Find / Create Patient')]")]
        public IWebElement linkFindCreatePatient { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Create New Referral')]")]
        public IWebElement linkCreateNewReferral { get; set; }

        [FindsBy(How = How.Id, Using = "tc_MainMenu-misc-search")]
        public IWebElement elementSearch { get; set; }

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Patient Details')]")]
        public IWebElement linkPatientDetails { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Banner-row-0-misc-actionButtonIcon")]
        public IWebElement buttonEclipse { get; set; }

        [FindsBy(How = How.CssSelector, Using = "md-icon[id='tc_NavBar-misc-menuButtonIcon']")]
        public IWebElement linkMainMenu { get; set; }

        /// <summary>
        /// Looks up byParam right away rather than through a proxy, and returns null when no
        /// element matches; exceptions other than NoSuchElementException still propagate to the
        /// caller.
        /// </summary>
        public IWebElement Exists(By byParam)
        {
            IWebElement element = null;

            try
            {
                element = _driver.FindElement(byParam);
            }
            catch (NoSuchElementException)
            {
                element = null;
            }
            return element;
        }     

    }        

    
    
}
