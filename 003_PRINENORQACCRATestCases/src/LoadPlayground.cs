/*
 * Smoke tests that open a new browser for each role, log in through the shared helpers and log
 * straight out again. For the three PRINENOR roles the login helpers assert the header user name
 * and the landing page. The community and customer service logins assert nothing, so for them
 * LogoutAndExit, which needs the logon button back before closing the browser, is the only check.
 */
using NUnit.Framework;

namespace PRINENOR.QA.CCRA.TestCases

{
    public class LoadPlayground
    {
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
            // Unlike the PRINENOR roles, these logins check nothing, so only the logon button check
            // in LogoutAndExit shows that the session was ever started.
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

        /// <summary>
        /// The customer service login, like the community ones, makes no checks of its own.
        /// </summary>
        [Test]
        public void LoginAndLogout_AsVACustomerService()
        {
            SharedTestMethods.LoginAsVACustomerService();
            SharedTestMethods.LogoutAndExit();
        }
    }
}
