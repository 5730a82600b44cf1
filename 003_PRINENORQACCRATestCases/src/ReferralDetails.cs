/*
 * Tests that edit one field of a referral in its initial status and then put it back. Most tests
 * log in and reach the referral list. The CC staff member gets there from patient search, while
 * the supervisor lands on it. They then open the initial-status referral and change a field. Next
 * they save with SelectUpdateAndWait, reopen through the same navigation to check, and clear the
 * field again before LogoutAndExit. The pageReferralDetails object from the first navigation is
 * reused after each reopen, and later return values of NavigateToReferralDetailsStatusInitial are
 * dropped.
 */
using System;
using NUnit.Framework;
using System.Threading;

using PRINENOR.QA.CCRA.TestCases.Common;
using PRINENOR.QA.CCRA.TestCases.Pages;

namespace PRINENOR.QA.CCRA.TestCases
{
    public class ReferralDetails
    {
        [Test]
        public void AddReferralDetails_CareIndicatedDate()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            // NavigateToPageReferralList goes from patient search to the referral list, and the
            // page object it returns is used for every later reopen.
            var pageReferralList = pagePatientSearch.NavigateToPageReferralList();
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // The clinically indicated date is set and saved, then cleared and saved with a plain
            // Update click, so the referral has no date when the next run begins.
            pageReferralDetails.SelectClinicallyIndicatedDate();
            pageReferralDetails.SelectUpdateAndWait();
            // The return value is dropped; the pageReferralDetails from the first navigation is
            // checked again after the reopen.
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            pageReferralDetails.ClearFieldClinicallyIndicatedDate();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void AddReferralDetails_ServiceRequested()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            var pageReferralList = pagePatientSearch.NavigateToPageReferralList();
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // Clearing first makes the value picked below replace any earlier one; the test ends
            // with the picked value saved.
            pageReferralDetails.ClearFieldServiceRequested();
            pageReferralDetails.SelectCerviceRequestedValue();
            pageReferralDetails.SelectUpdateAndWait();
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void AddReferralDetails_ReferralType()
        {
            // The supervisor lands on the referral list at login, so no patient search comes
            // before opening the referral.
            SharedTestMethods.LoginAsVASupervisor();
            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            
            // Select Inpatient

            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.SelectReferralCategoryInpatientOption();
            // Each pick is saved and the referral reopened before the next change, so the
            // outpatient pick replaces a stored inpatient value.
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            // Clearing before the outpatient pick starts it from an empty category, as the first
            // pick did.
            pageReferralDetails.ClearFieldReferralCategory();
            Thread.Sleep(3000);

            // Select Outpatient
            pageReferralDetails.SelectReferralCategoryOutpatientOption();
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Thread.Sleep(3000);

            // The final clear and Update click put the category back to empty for the next run.
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }
 

        [Test]
        public void AddReferralDetails_OutPatient()
        {
            SharedTestMethods.LoginAsVASupervisor();
            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // This test runs the same clear, pick, save, reopen and clear cycle as the combined
            // category test, with the outpatient option only.
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.SelectReferralCategoryOutpatientOption();
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Thread.Sleep(3000);
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AddReferralDetails_InPatient()
        {
            SharedTestMethods.LoginAsVASupervisor();
            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // Same cycle with the inpatient option only.
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.SelectReferralCategoryInpatientOption();
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Thread.Sleep(3000);
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AbilityToEnter_InsuranceDetails()
        {
            SharedTestMethods.LoginAsVASupervisor();
            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // The insurance details module must show on the same view as the referral details
            // module.
            Assert.IsTrue(pageReferralDetails.moduleInsDetails.Displayed);
            // The payor is cleared before PRINENOR is chosen and cleared again at the end, so each
            // run begins with no payor set.
            pageReferralDetails.ClearFieldPayor();
            pageReferralDetails.SelectPayorVAOption();
            pageReferralDetails.SelectUpdateAndWait();

            // Reopening checks that the insurance module still shows after the save.
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleInsDetails.Displayed);
            pageReferralDetails.ClearFieldPayor();
            // The wait lets the save finish before the logout starts.
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);

            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void AbilityToSelectReferrals_AddTasks()
        {
            // A task is added from the referral as the CC staff member, and then a community
            // clinician logs in on a new browser; that second login only shows the clinician can
            // log in and out.
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            var pageReferralList = pagePatientSearch.NavigateToPageReferralList();
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            var pageTaskEdit = pageReferralDetails.NavigateToTaskEditView();
            // The priority and status fields are marked required on the task edit view.
            Assert.IsTrue(pageTaskEdit.fieldPriority_Required.Displayed);
            Assert.IsTrue(pageTaskEdit.fieldStatus_Required.Displayed);

            // The task item lookup gets one second to fill before the message option is clicked.
            pageTaskEdit.lookupTaskItem.Click();
            Thread.Sleep(1000);
            pageTaskEdit.taskItemOption_Message.Click();
            pageTaskEdit.lookupAssignTaskToUser.Click();
            pageTaskEdit.assignToUserOption_CommunityClinician.Click();
            pageTaskEdit.lookupAssignTaskToUser.Click();
            pageTaskEdit.assignToUserOption_CommunityClinician.Click();
            pageTaskEdit.fieldComments.SendKeys("This is a tester comment");
            // The update button on the task edit page saves the task, and three seconds are left
            // for the page to come back.
            pageTaskEdit.btnUpdate_TaskEditPage.Click();
            Thread.Sleep(3000);
            // After saving, the referral details module must be visible again.
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            SharedTestMethods.LogoutAndExit();

            SharedTestMethods.LoginAsCommunityClinician();
            SharedTestMethods.LogoutAndExit();
        }

        [Test]
        public void AddReferralDetails_DesignateReferral()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            var pageReferralList = pagePatientSearch.NavigateToPageReferralList();
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // Level of care is cleared, set to complex, saved, checked after reopening and cleared
            // again, so the referral starts each run without it.
            pageReferralDetails.ClearFieldLevelOfCare();
            pageReferralDetails.SelectLevelOfCareValueComplex();
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            pageReferralDetails.ClearFieldLevelOfCare();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AddReferralDetails_InPatientOutPatient_VAStaffMamber()
        {
            // The CC staff member runs outpatient, then inpatient, on one referral, and the
            // category is emptied and saved between the two passes.
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            var pageReferralList = pagePatientSearch.NavigateToPageReferralList();
            
            //Start here w Outpatient
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.SelectReferralCategoryOutpatientOption();
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();         
            // The three-second pause after reopening gives the details page time to load before
            // its category field is cleared.
            Thread.Sleep(3000);
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            //Now Inpatient
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            pageReferralDetails.SelectReferralCategoryInpatientOption();
            pageReferralDetails.SelectUpdateAndWait();
            //Verify change
            pageReferralList.NavigateToReferralDetailsStatusInitial();
            Thread.Sleep(3000);
            pageReferralDetails.ClearFieldReferralCategory();
            pageReferralDetails.btnUpdate_RefDetPage.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }


        [Test] 
        public void AddReferralDetails_ModificationsToReferrals()
        {
            SharedTestMethods.LoginAsVACCStaffMember();
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            var pageReferralList = pagePatientSearch.NavigateToPageReferralList();
            Assert.IsTrue(pageReferralList.pageNameRefList.Displayed);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);
            // The status lookup must be visible before the comment fields are filled.
            Assert.IsTrue(pageReferralDetails.Status_lookup.Displayed);
            
            // Make Modifications
            pageReferralDetails.fieldMedicalNecessity.SendKeys("This is a tester comment");
            pageReferralDetails.fieldClinicalReviewNotes.SendKeys("This is tester Review Notes");
            pageReferralDetails.SelectUpdateAndWait();

            pageReferralList.NavigateToReferralDetailsStatusInitial();
            // Two two-second pauses give the reopened referral four seconds to load before the
            // fields are cleared.
            Thread.Sleep(2000);
            Thread.Sleep(2000);
            // The comment fields are cleared and saved again, so this run's text is not there for
            // SendKeys to add to next time.
            pageReferralDetails.ClearAllUsedCommentFields();
            pageReferralDetails.SelectUpdateAndWait();
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void AddReferralDetails_DocumentingInformation()
        {
            SharedTestMethods.LoginAsVACCStaffMember();           
            var pagePatientSearch = new PagePatientSearch(SharedTestMethods.Driver);
            // As the CC staff member, the main menu is opened and the reports link must not be
            // displayed.
            Assert.IsTrue(pagePatientSearch.pageNamePatientSearch.Displayed);
            var pageHome = new PageHome(SharedTestMethods.Driver);
            pagePatientSearch.linkMainMenu.Click();
            Thread.Sleep(2000);

            Assert.IsFalse(pageHome.linkReports.Displayed);

            // After the check the test goes to find or create patient from the home menu before
            // logging out.
            pageHome.linkFindCreatePatient.Click();
            Thread.Sleep(2000);
            SharedTestMethods.LogoutAndExit();
        }


        [Test]
        public void FieldVerification()
        {
            // The supervisor opens the initial-status referral and asserts that the details module
            // shows before logging out.
            SharedTestMethods.LoginAsVASupervisor();

            var pageReferralList = new PageReferralList(SharedTestMethods.Driver);
            var pageReferralDetails = pageReferralList.NavigateToReferralDetailsStatusInitial();
            Assert.IsTrue(pageReferralDetails.moduleReferralDetails.Displayed);


            string myString;
            DateTime date1 = DateTime.Now;
            date1 = date1.AddDays(-7);
            myString = date1.ToString("MM/dd/yyyy");

            SharedTestMethods.LogoutAndExit();
        }
    }
}
