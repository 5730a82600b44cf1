/*
 * Tests of patient information screens: finding a patient by name, opening patient details from an
 * ellipsis menu, editing contact notes and reaching preauthorizations from patient details. Each
 * test logs in through SharedTestMethods and builds page objects over the shared Driver that the
 * login set. Fixed Thread.Sleep pauses give each page time to load before its elements are read.
 */
using NUnit.Framework;
using System.Threading;

using PRINENOR.QA.CCRA.TestCases.Common;
using PRINENOR.QA.CCRA.TestCases.Pages;

namespace PRINENOR.QA.CCRA.TestCases
{
    /// <summary>
    /// Each test logs in with its own browser and closes it in LogoutAndExit; a test that fails
    /// before has its browser closed after it.
    /// </summary>
    public class PatientInfo
    {
        [Test]
        public void AbilityToView_PatientRegistration()
        {      
            SharedTestMethods.LoginAsVACCStaffMember();
            
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            // The search uses a fixed test patient's last and first name, and linkPatientFirst
            // then opens the first row of the results.
            pagePatientSearch.inputLastName.SendKeys("HSRMPATIENT");
            pagePatientSearch.inputFirstName.SendKeys("TwoSixFive");
            pagePatientSearch.btnFind.Click();
            var pagePatientList = new PagePatientList(SharedTestMethods.Driver);
            pagePatientList.linkPatientFirst.Click();
            Thread.Sleep(3000);
            var pageReferralDetails = new PageReferralDetails(SharedTestMethods.Driver);
            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            var pageHome = new PageHome(SharedTestMethods.Driver);

            
            // The ellipsis button in the header opens a menu, and its patient details link is
            // clicked after a one-second pause.
            pageHome.buttonEclipse.Click();
            System.Threading.Thread.Sleep(1000);
            pageHome.linkPatientDetails.Click();
            Thread.Sleep(6000);
            PagePatientDetails pagePatientDetails = new PagePatientDetails(SharedTestMethods.Driver);
            // Both the referral details module and the SSN input must be visible on this view; the
            // banner is checked by the page object's own method.
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            Assert.IsTrue(pagePatientDetails.inputSSN.Displayed);
            pageReferralDetails.VerifyBannerInfo_ReferralDetails();

            // Old contact notes are cleared first because SendKeys adds to any text already in the
            // field, such as text a previous run left.
            string contactValue = pagePatientDetails.inputContactNotes.GetAttribute("value");
            if (!string.IsNullOrEmpty(contactValue))
            {
                pagePatientDetails.ClearContactNotesField(pageHome);
            }
            pagePatientDetails.inputContactNotes.SendKeys("Patient Prefers to be contacted via email");
            pagePatientDetails.btnUpdate.Click();


            Thread.Sleep(3000);
            // After the update the page is reopened through the ellipsis menu, and the notes are
            // cleared at the end so the next run starts with an empty field.
            pageHome.buttonEclipse.Click();
            System.Threading.Thread.Sleep(2000);
            pageHome.linkPatientDetails.Click();
            Thread.Sleep(6000);

            Thread.Sleep(3000);
            pagePatientDetails.ClearContactNotesField(pageHome);
            System.Threading.Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AbilityToViewPatientIInformationOnReferral()
        {
            // The community clinician login checks nothing, so opening any referral from the list
            // is the first step here that can fail.
            SharedTestMethods.LoginAsCommunityClinician();
            var PagereferralList = new PageReferralList(SharedTestMethods.Driver);
            PagereferralList.linkReferralAny.Click();
            var pageReferralDetails = new PageReferralDetails(SharedTestMethods.Driver);
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerName.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerDOB.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerAge.Displayed);
            Assert.IsTrue(pageReferralDetails.referralDetails_BannerSex.Displayed);
            // Here patient details are reached from the referral details ellipsis, not the header
            // one the staff tests use.
            pageReferralDetails.buttonEllipse.Click();
            System.Threading.Thread.Sleep(2000);
            pageReferralDetails.linkPatientDetails.Click();
            System.Threading.Thread.Sleep(1000);
            PagePatientDetails pagePatientDetails = new PagePatientDetails(SharedTestMethods.Driver);
            Assert.IsTrue(pagePatientDetails.inputSSN.Displayed);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AbilityToSelectReferrals_PatientDetails()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            pagePatientSearch.inputLastName.SendKeys("HSRMPATIENT");
            pagePatientSearch.inputFirstName.SendKeys("TwoSixFive");
            pagePatientSearch.btnFind.Click();
            var pagePatientList = new PagePatientList(SharedTestMethods.Driver);
            pagePatientList.linkPatientFirst.Click();
            Thread.Sleep(3000);
            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            Assert.IsTrue(pageReferralList.pageNamepatientRefList.Displayed);
            // The banner helper checks the name, birth date, age and sex fields through
            // PageReferralDetails locators, and NavigateToPatientDetailsPage asserts the
            // registration module itself.
            SharedTestMethods.VerifyBannerOnReferralListPage();
            SharedTestMethods.NavigateToPatientDetailsPage();
            var pagePatientDetails = new PagePatientDetails(SharedTestMethods.Driver);
            Assert.IsTrue(pagePatientDetails.moduleNamePatientRegistration.Displayed);
            // The preauthorization button on patient details leads to the preauthorization list,
            // whose heading must show.
            pagePatientDetails.buttonPreauthorizaton.Click();
            var pagePreauthorizationList = new PagePreauthorizationList(SharedTestMethods.Driver);
            Assert.IsTrue(pagePreauthorizationList.pageNamePreauthorization.Displayed);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AbilityToFind_PatientsWithSameLastName()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            // Only the last name is entered, so the result list must hold at least the two
            // patients who share it.
            pagePatientSearch.inputLastName.SendKeys("HSRMPATIENT");
            pagePatientSearch.btnFind.Click();
            var pagePatientList = new PagePatientList(SharedTestMethods.Driver);
            Assert.IsTrue(pagePatientList.patientWithSameLN_1.Displayed);
            Assert.IsTrue(pagePatientList.patientWithSameLN_2.Displayed);
            SharedTestMethods.LogoutAndExit();
        }
    }
}
