/*
 * Tests of the referral list as a landing page and of reaching a referral from it. The two
 * default-page tests rely on the login helpers, which assert the role's user name and the referral
 * list heading. The third test goes from the main menu to find referral by patient and searches by
 * last name. It then opens a patient with referrals and any one of that patient's referrals,
 * asserting each page as it goes.
 */
using NUnit.Framework;
using System.Threading;

using PRINENOR.QA.CCRA.TestCases.Common;
using PRINENOR.QA.CCRA.TestCases.Pages;

namespace PRINENOR.QA.CCRA.TestCases
{   
    public class ReferralList
    {       
        [Test]
        public void SupervisorDefaultPage()
        {
            SharedTestMethods.LoginAsVASupervisor();
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void ClinicalCoordinatorDefaultPage()
        {     
            SharedTestMethods.LoginAsVACCClinicalCoordinator();
            SharedTestMethods.LogoutAndExit();
        } 


        [Test]
        public void AbilityToSelectReferrals_ReferralList()
        {
            SharedTestMethods.LoginAsVASupervisor();
            var pageHome = new PageHome(SharedTestMethods.Driver);
            pageHome.linkMainMenu.Click();
            Thread.Sleep(2000);

            pageHome.linkFindReferralByPatient.Click();
            Thread.Sleep(3000);
            PagePatientSearch pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            pagePatientSearch.inputLastName.SendKeys("HSRMPATIENT");
            pagePatientSearch.btnFind.Click();
            PagePatientList pagePatientList = new PagePatientList(SharedTestMethods.Driver);
            System.Threading.Thread.Sleep(2000);
            Assert.IsTrue(pagePatientList.pageNamePatientList.Displayed);
            // The row clicked must be among the results that the last-name search returned.
            pagePatientList.patientWithReferrence.Click();
            Thread.Sleep(3000);


            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);

            pageReferralList.linkReferralAny.Click();
            Thread.Sleep(3000);
            var pageReferralDetails = new PageReferralDetails(SharedTestMethods.Driver);
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);         
            SharedTestMethods.LogoutAndExit();
        }

    }
}
