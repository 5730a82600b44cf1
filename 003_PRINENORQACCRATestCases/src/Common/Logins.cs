/*
 * Drives login, logout and location selection through the PageHome page object. Each method builds
 * a new PageHome from the stored driver and pauses for a fixed time after each click so the next
 * element has time to appear.
 */
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;
using PRINENOR.QA.CCRA.TestCases.Pages;

namespace PRINENOR.QA.CCRA.TestCases.Common
{
    public class Logins
    {
        private readonly IWebDriver _driver;

        public Logins(IWebDriver browser)
        {
            _driver = browser;
            PageFactory.InitElements(browser, this);
        }


        public void UserLogin(string username, string password)
        {
            //Get the username and password and perform login
            var pageHome = new PageHome(_driver);
            // Fills both fields before the pause and the logon click, so the form is complete when
            // it is submitted.
            pageHome.inputUserName.SendKeys(username);
            pageHome.inputPassword.SendKeys(password);
            System.Threading.Thread.Sleep(2000);
            pageHome.btnLogon.Click();
            System.Threading.Thread.Sleep(6000);
            // Login already clicks the user-location link, so after a login there is no need to
            // call UserselectLocationWhenLoggedIn.
            pageHome.linkUserLocation.Click();
            System.Threading.Thread.Sleep(6000);
        }
        public void UserLogOut()
        {
            var pageHome = new PageHome(_driver);
            pageHome.linkUser.Click();
            System.Threading.Thread.Sleep(3000);
            pageHome.linkLogout.Click();
            System.Threading.Thread.Sleep(3000);
            // Logout passes only if the logon button is shown again; otherwise the NUnit assertion
            // fails the test.
            Assert.IsTrue(pageHome.btnLogon.Displayed);
        }
        public void UserselectLocationWhenLoggedIn()
        {
            var pageHome = new PageHome(_driver);
            pageHome.linkUserLocation.Click();
            System.Threading.Thread.Sleep(6000);
        }



    }
}
