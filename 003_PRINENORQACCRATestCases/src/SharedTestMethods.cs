using System;
using System.Threading;
using NUnit.Framework;
using NUnit.Framework.Interfaces;
using OpenQA.Selenium;
using PRINENOR.QA.CCRA.TestCases;
using PRINENOR.QA.CCRA.TestCases.Common;
using PRINENOR.QA.CCRA.TestCases.Pages;
using PRINENOR.QA.Common.UIFramework.Selenium;

[assembly: CloseDriverAfterTest]

namespace PRINENOR.QA.CCRA.TestCases
{
    /// <summary>
    /// Static helpers shared by every test class; all of them act on the one driver held in Driver,
    /// so tests that use them cannot run in parallel.
    /// </summary>
    public class SharedTestMethods
    {
        /// <summary>
        /// Replaced on every login and left pointing at the closed driver after LogoutAndExit, so
        /// it is valid only between a login call and the matching exit.
        /// </summary>
        public static IWebDriver Driver { get; private set; }
       

        /// <summary>
        /// Logs in as the PRINENOR CC staff member and asserts that the user name and the patient
        /// search heading are shown, so a failed login stops the test here.
        /// </summary>
        public static void LoginAsVACCStaffMember()
        {
            NavigateToLoginPageAndLogin("ccst", "pass");
            var pageHome = new PageHome(Driver);

            var pagePatientSearch = new PagePatientSearch(Driver);
            Assert.IsTrue(pageHome.userNameVACCStaffMember.Displayed);
            Assert.IsTrue(pagePatientSearch.pageNamePatientSearch.Displayed);
        }

        /// <summary>
        /// Like the staff member login, but the header must show the supervisor user name and the
        /// supervisor lands on the referral list.
        /// </summary>
        public static void LoginAsVASupervisor()
        {
            NavigateToLoginPageAndLogin("va", "pass");
            var pageHome = new PageHome(Driver);
            var pageReferralList = new PageReferralList(Driver);
            Assert.IsTrue(pageHome.userNameVASupervisor.Displayed);
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
        }

        public static void LoginAsVACCClinicalCoordinator()
        {
            NavigateToLoginPageAndLogin("cccl", "pass");
            var pageHome = new PageHome(Driver);
            var pageReferralList = new PageReferralList(Driver);
            Assert.IsTrue(pageHome.userNameVACCClinicalCoordinator.Displayed);
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
        }

        /// <summary>
        /// The community and customer service logins assert nothing after logging in; each caller
        /// has to check the landing page itself.
        /// </summary>
        public static void LoginAsCommunityStaffMember()
        {
            NavigateToLoginPageAndLogin("ccss", "pass");
        }

        public static void LoginAsCommunityClinician()
        {
            NavigateToLoginPageAndLogin("ccp", "pass");
        }

        public static void LoginAsCommunityNetworkProvider()
        {
            NavigateToLoginPageAndLogin("cn", "pass");
        }

        public static void LoginAsVACustomerService()
        {
            NavigateToLoginPageAndLogin("csr", "pass");
        }

        /// <summary>
        /// Every login starts a new browser from EnvironmentManager, so a test that logs in twice
        /// must exit between the logins or the first driver is left open.
        /// </summary>
        private static void NavigateToLoginPageAndLogin(string user, string password)
        {
            Driver = EnvironmentManager.Instance.CreateDriverInstance();
            Driver.Manage().Window.Maximize();
            Driver.Navigate().GoToUrl(PageHome.HomeURL);
            var login = new Logins(Driver);
            login.UserLogin(user, password);
            var pageHome = new PageHome(Driver);
        }

        /// <summary>
        /// Asserts that the logon button is back before closing the driver, so a logout that fails
        /// fails the test; its browser is then closed after the test.
        /// </summary>
        public static void LogoutAndExit()
        {
            var login = new Logins(Driver);
            login.UserLogOut();
            var pageHome = new PageHome(Driver);
            Assert.IsTrue(pageHome.btnLogon.Displayed);
            EnvironmentManager.Instance.CloseCurrentDriver();
        }
        /// <summary>
        /// Only logs out; the driver stays open and Driver still points at it.
        /// </summary>
        public static void Logout()
        {
            var login = new Logins(Driver);
            login.UserLogOut();
        }

        /// <summary>
        /// The eclipse menu must be opened before the patient details link can be clicked, and the
        /// fixed six second wait covers the page load before the registration module is checked.
        /// </summary>
        public static void NavigateToPatientDetailsPage()
        {
            var pageHome = new PageHome(Driver);
            pageHome.buttonEclipse.Click();
            pageHome.linkPatientDetails.Click();
            Thread.Sleep(6000);
            PagePatientDetails pagePatientDetails = new PagePatientDetails(Driver);
            Assert.IsTrue(pagePatientDetails.moduleNamePatientRegistration.Displayed);
            
        }

        public static void VerifyBannerOnPatientDetailsPage()
        {
            var pagePatientDetails = new PagePatientDetails(Driver);
        }

        /// <summary>
        /// Despite the name, this checks the banner through the referral details page object; name,
        /// date of birth, age and sex must all be displayed.
        /// </summary>
        public static void VerifyBannerOnReferralListPage()
        {
            var pageReferralDetails = new PageReferralDetails(Driver);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerName.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerDOB.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerAge.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerSex.Displayed);
        }

        /// <summary>
        /// The pages are passed in rather than created here, so the caller must build them on the
        /// current Driver. The sleeps give each menu and page time to render before the next click
        /// or assertion.
        /// </summary>
        public static void NavigateToReferralDetailsPage_VACCStaffMember(PagePatientSearch pagePatientSearch, PageReferralList pageReferralList, PageReferralDetails pageReferralDetails)
        {
            Assert.IsTrue(pagePatientSearch.pageNamePatientSearch.Displayed);
            pagePatientSearch.linkMainMenu.Click();
            Thread.Sleep(2000);
            pagePatientSearch.linkReferralList.Click();
            Thread.Sleep(3000);
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            pageReferralList.linkReferralAny.Click();
            Thread.Sleep(3000);
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
        }
    }

    /// <summary>
    /// Closes the browser that a test leaves open when it fails before its driver is closed; after
    /// a test that closed it there is no current driver and nothing is done.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class CloseDriverAfterTestAttribute : Attribute, ITestAction
    {
        public ActionTargets Targets => ActionTargets.Test;

        public void BeforeTest(ITest test)
        {
        }

        public void AfterTest(ITest test)
        {
            EnvironmentManager.Instance.CloseCurrentDriver();
        }
    }
}
