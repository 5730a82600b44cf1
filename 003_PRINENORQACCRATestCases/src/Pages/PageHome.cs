using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;
using System;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    /// <summary>
    /// Page object for the login screen and the navigation bar shown after login.
    /// </summary>
    public class PageHome : PageGlobalElements
    {
        /// <summary>
        /// Static and mutable, so one change affects every test in the same run. The HomeURL run
        /// settings parameter (ccra.runsettings) points it at another server.
        /// </summary>
        public static string HomeURL = NUnit.Framework.TestContext.Parameters.Get("HomeURL", "http://203.0.113.10/HSRM/csp/system.Home.cls#/Component/SSUserLogon");

        public PageHome(IWebDriver browser)
        {
            // Stores the driver in the base-class field, unlike the other pages, which keep a
            // private copy.
            this._driver = browser;
            this.Equals(browser);
            PageFactory.InitElements(browser, this);
        }
        
        /// <summary>
        /// Logon button; the username and password fields below must be filled before clicking it.
        /// </summary>
        [FindsByAttribute(How = How.Id, Using = "SSUserLogon_0-button-Logon")]
        public IWebElement btnLogon { get; set; }
        
        [FindsByAttribute(How = How.XPath, Using = "//a[contains(text(),'Hospital of the University of Pennsylvania')]")]
        public IWebElement linkUserLocation { get; set; }

        [FindsByAttribute(How = How.Id, Using = "SSUserLogon_0-item-USERNAME")]
        public IWebElement inputUserName { get; set; }

        [FindsByAttribute(How = How.Id, Using = "SSUserLogon_0-item-PASSWORD")]
        public IWebElement inputPassword { get; set; }


        //CHECKING FOR MODULE AFTER CLICKING A LINK
        //checking page for Banner PAWaitingListInquiry_List_0-header-caption - CC-2267
        [FindsByAttribute(How = How.Id, Using = "PAWaitingListInquiry_List_0-header-caption")]

        public IWebElement pageNameRefList { get; set; }

        //checking page for Banner PAPerson_Find_0-header-caption
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Find_0-header-caption")]

        public IWebElement pageNamePatientSearch { get; set; }
        
        //CC-2275

        [FindsByAttribute(How = How.Id, Using = "tc_NavBar-misc-homeButtonIcon")]
        public IWebElement btnHome { get; set; }

        //LogOut

        [FindsByAttribute(How = How.Id, Using = "tc_NavBar-profilePanel-userIcon")]

        public IWebElement linkUser { get; set; }

        /// <summary>
        /// The logout link is only visible after the user icon above it is opened.
        /// </summary>
        [FindsByAttribute(How = How.Id, Using = "tc_NavBar-profilePanel-logout")]

        public IWebElement linkLogout { get; set; }

        //CC-1901
        //PRINENOR Supervisor
        [FindsByAttribute(How = How.XPath,Using = "//span[contains(text(),'PRINENOR Supervisor')]")]
        public IWebElement userNameVASupervisor { get; set; }
        
        //PRINENOR CC Staff Member
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'PRINENOR CC Staff Member')]")]
        public IWebElement userNameVACCStaffMember { get; set; }
       
        //PRINENOR Customer Service
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'PRINENOR Customer Service')]")]
        public IWebElement userNameVACustomerService { get; set; }

        //PRINENOR CC Clinical Coordinator
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'PRINENOR CC Clinical Coordinator')]")]
        public IWebElement userNameVACCClinicalCoordinator { get; set; }

        //Community Staff Member
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'Community Staff Member')]")]
        public IWebElement userNameCommunityStaffMember { get; set; }

        //Community Clinician
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'Community Clinician')]")]
        public IWebElement userNameCommunityClinician { get; set; }
    }
}
