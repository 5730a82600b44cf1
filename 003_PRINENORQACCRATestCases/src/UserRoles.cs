/*
 * Each test logs in as one role through SharedTestMethods and then logs out and exits, so a
 * failing login for a role fails only that role's test.
 */
using NUnit.Framework;

namespace PRINENOR.QA.CCRA.TestCases
{
    public class UserRoles
    {
        #region Login and Logout for All Roles

        [Test]
        public void LoginAndLogout_VASupervisor()
        {
            SharedTestMethods.LoginAsVASupervisor();
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void LoginAndLogout_VACCStaffMember()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            // Confirms that the staff member's user name element is visible, then opens the main
            // menu and its Referral List entry, pausing 1000 ms after each click so the menu can
            // render.
            Assert.IsTrue(new Pages.PagePatientSearch(SharedTestMethods.Driver).userNameVACCStaffMember.Displayed);
            Pages.PageHome pageHome = new Pages.PageHome(SharedTestMethods.Driver);
            pageHome.linkMainMenu.Click();
            System.Threading.Thread.Sleep(1000);
            pageHome.linkReferralList.Click();
            System.Threading.Thread.Sleep(1000);
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void LoginAndLogout_VACCClinicalCoordinator()
        {
            SharedTestMethods.LoginAsVACCClinicalCoordinator();
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void LoginAndLogout_CommunityStaffMember()
        {
            SharedTestMethods.LoginAsCommunityStaffMember();
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void LoginAndLogout_CommunityClinician()
        {
            SharedTestMethods.LoginAsCommunityClinician();
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void LoginAndLogout_CommunityNetworkProvider()
        {
            SharedTestMethods.LoginAsCommunityNetworkProvider();
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void LoginAndLogout_AsVACustomerService()
        {
            SharedTestMethods.LoginAsVACustomerService();
            // The customer service login is checked the same way, by the visibility of a
            // role-specific user name element on the home page object.
            Assert.IsTrue(new Pages.PageHome(SharedTestMethods.Driver).userNameVACustomerService.Displayed);
            SharedTestMethods.LogoutAndExit();
        }


        #endregion


    }
}
