/*
 * Runs two browser tests of moving between screens. The first goes from the referral list into
 * referral details, patient details and additional referral information, and comes back through
 * the back link and the breadcrumb trail. The second reaches the referral list through the main
 * menu. Each test creates its own driver, logs in, builds page objects on that driver, and
 * finishes by logging out and closing it.
 */
using NUnit.Framework;
using OpenQA.Selenium;

using PRINENOR.QA.CCRA.TestCases.Pages;
using PRINENOR.QA.CCRA.TestCases.Common;
using PRINENOR.QA.Common.UIFramework.Selenium;
using System.Threading;

namespace PRINENOR.QA.CCRA.TestCases
{
    public class GeneralNavigation
    {
        [Test]
        public void NavigationUsingBreadcrumbs()
        {
            // The driver is maximised and pointed at the home page before any page object reads an
            // element from it.
            IWebDriver driver = EnvironmentManager.Instance.CreateDriverInstance();
            driver.Manage().Window.Maximize();
            driver.Navigate().GoToUrl(PageHome.HomeURL);

            PageHome HomePage = new PageHome(driver);
            Logins userLogins = new Logins(driver);

            userLogins.UserLogin("va", "<password>");

            // Navigation Referral List to Referral Details
            PageReferralList REFList = new PageReferralList(driver);
            // The 3000 ms sleep gives referral details time to load before the assertion reads
            // moduleReferralDetails.
            REFList.linkReferralAny.Click();           
            Thread.Sleep(3000);
            PageReferralDetails REFDetails = new PageReferralDetails(driver);
            Assert.IsTrue(REFDetails.moduleReferralDetails.Displayed);
            
            // Navigation from Referral Deatils to Patient Registration via First Scenario - The normal Breadcrump
            REFDetails.buttonEllipse.Click();
            Thread.Sleep(2000);
            REFDetails.linkPatientDetails.Click();
            Thread.Sleep(1000);
            PagePatientDetails PTDetails = new PagePatientDetails(driver);
            Assert.IsTrue(PTDetails.moduleNamePatientRegistration.Displayed);
            
            // Returns through the 'Back to: Referral Details' link, then reuses the REFDetails
            // object built earlier to assert that the details module is shown again.
            HomePage.backToReferralDetails.Click();
            Thread.Sleep(2000);
            Assert.IsTrue(REFDetails.moduleReferralDetails.Displayed);
            // Navigation from Patient Registration to other page  - The normal Breadcrump
            REFDetails.buttonEllipse.Click();
            Thread.Sleep(3000);
            REFDetails.linkAdditionalReferralInfo.Click();
            Thread.Sleep(3000);
  
            PageAdditionalRefInfo PTAdditional = new PageAdditionalRefInfo(driver);
            Assert.IsTrue(PTAdditional.namePatientContact.Displayed);
            
            // Opening the breadcrumb toggle must list each screen on the path taken: Referral
            // List, Referral Details and Additional Referral Information. The first entry is then
            // clicked to jump straight back to the list.
            HomePage.linkBreadCrumbs.Click();
            Assert.IsTrue(HomePage.brdcrmbReferralList.Displayed);
            Assert.IsTrue(HomePage.brdcrmbReferralDetails.Displayed);
            Assert.IsTrue(HomePage.brdcrmbAdditionalReferralInformation.Displayed);
            HomePage.brdcrmbReferralList.Click();
            Thread.Sleep(3000);
            Assert.IsTrue(REFList.pageNameRefList.Displayed);

            // Logout runs before the driver is closed, since it is done through the still-open
            // browser.
            userLogins.UserLogOut();
            EnvironmentManager.Instance.CloseCurrentDriver();

            
        }

        [Test]
        public void NavigationQuickAccessHome()
        {
            IWebDriver driver = EnvironmentManager.Instance.CreateDriverInstance();
            driver.Manage().Window.Maximize();
            driver.Navigate().GoToUrl(PageHome.HomeURL);

            PageHome HomePage = new PageHome(driver);
            Logins userLogins = new Logins(driver);

            userLogins.UserLogin("va", "<password>");
            
            // ----- Testing the QA Link - menu Burger Bread/Main Menu icon -----
            PagePatientSearch PTSearch = new PagePatientSearch(driver);
            PTSearch.linkMainMenu.Click();
            Thread.Sleep(3000);
            PagePatientSearch PTHome = new PagePatientSearch(driver);
            PTHome.linkReferralList.Click();
            Thread.Sleep(3000);
            PageReferralList REFList = new PageReferralList(driver);
            Assert.IsTrue(REFList.pageNameRefList.Displayed);

            userLogins.UserLogOut();
            EnvironmentManager.Instance.CloseCurrentDriver();

        }


    }
}
