/*
 * Holds three tests that use the login, driver and logout helpers in SharedTestMethods. They cover
 * a patient search, a patient details edit that writes and then replaces contact notes, and a
 * community clinician check of the referral banner and the patient SSN field. Page objects are
 * built on SharedTestMethods.Driver after logging in.
 */
using NUnit.Framework;
using System.Threading;
using PRINENOR.QA.CCRA.TestCases.Common;
using PRINENOR.QA.CCRA.TestCases.Pages;
using PRINENOR.QA.Common.UIFramework.Selenium;
using OpenQA.Selenium.Support.UI;

namespace PRINENOR.QA.CCRA.TestCases
{
    public class PlayGround
    {
        /// <summary>
        /// TestName and Description come from the attribute; the body only logs in, searches for a
        /// patient by last and first name, and closes the driver.
        /// </summary>
        [TestCase(TestName = "AddRefDetails_CareIndicatedDate", Description = "Ability to add Referral Details - Care Indicated Date")]
        public void AddRefDetails_CareIndicatedDate()
        {
            SharedTestMethods.LoginAsVACCStaffMember();

            PagePatientSearch PTSearch = new PagePatientSearch(SharedTestMethods.Driver);

            PTSearch.inputLastName.SendKeys("Testing");
            PTSearch.inputFirstName.SendKeys("Pat");
            PTSearch.btnFind.Click();

            EnvironmentManager.Instance.CloseCurrentDriver();
        }

        [Test]
        public void AbilityToView_PatientRegistration()
        {
            SharedTestMethods.LoginAsVACCStaffMember();

            PagePatientSearch PTSearch = new PagePatientSearch(SharedTestMethods.Driver);
            
            PTSearch.inputLastName.SendKeys("HSRMPATIENT");
            PTSearch.inputFirstName.SendKeys("TwoSixFive");
            PTSearch.btnFind.Click();

            // Opens the first row of the search results, and the 3000 ms sleep lets it load before
            // the banner action button is clicked.
            PagePatientList PTList = new PagePatientList(SharedTestMethods.Driver);
            PTList.linkPatientFirst.Click();
            Thread.Sleep(3000);
            PageReferralDetails REFDetails = new PageReferralDetails(SharedTestMethods.Driver);
            PageReferralList REFRList = new PageReferralList(SharedTestMethods.Driver);
            PageHome Home = new PageHome(SharedTestMethods.Driver);
            Home.buttonEclipse.Click();
            Thread.Sleep(1000);
            Home.linkPatientDetails.Click();
            Thread.Sleep(6000);
            PagePatientDetails patientDetails = new PagePatientDetails(SharedTestMethods.Driver);
            // Writes a note naming the patient's sex; when neither IsFemale nor IsMale holds,
            // nothing is typed here.
            if (patientDetails.IsFemale)
            {
                patientDetails.inputContactNotes.SendKeys("Patient is a female");
            }
            else if (patientDetails.IsMale)
            {
                patientDetails.inputContactNotes.SendKeys("Patient is a male");
            }
            
            Thread.Sleep(5000);
            // The field's value includes any note just typed, so for a female or male patient it
            // is non-empty and gets cleared. Only the email preference is then left to be saved by
            // Update.
            string att = patientDetails.inputContactNotes.GetAttribute("value");
            if (!string.IsNullOrEmpty(att))
            {
                patientDetails.inputContactNotes.Clear();
            }
                patientDetails.inputContactNotes.SendKeys("Patient Prefers to be contacted via email");
            
                        
            patientDetails.btnUpdate.Click();
            Thread.Sleep(3000);
            // Reopens patient details twice through the banner menu and clicks Update once more in
            // between, with sleeps of 1000 to 6000 ms between steps.
            Home.buttonEclipse.Click();
            Thread.Sleep(2000);
            Home.linkPatientDetails.Click();
            Thread.Sleep(3000);

            Home.buttonEclipse.Click();
            Thread.Sleep(1000);
            REFDetails.linkPatientDetails.Click();
            Thread.Sleep(6000);
            patientDetails.btnUpdate.Click();
            Thread.Sleep(3000);
            Home.buttonEclipse.Click();
            Thread.Sleep(2000);
            Home.linkPatientDetails.Click();
            Thread.Sleep(3000);

            SharedTestMethods.LogoutAndExit();


        }


        [Test]
        public void AbilityToViewPatientIInformationOnReferral()
        {

            SharedTestMethods.LoginAsCommunityClinician();
            
            Pages.PageReferralList REFList = new Pages.PageReferralList(SharedTestMethods.Driver);
            REFList.linkReferralAny.Click();
            
            Pages.PageReferralDetails REFDetails = new Pages.PageReferralDetails(SharedTestMethods.Driver);
            Assert.IsTrue(REFDetails.moduleReferralDetails.Displayed);
            
            // Checks that the banner shows name, date of birth, age and sex before moving to
            // patient details, where the SSN input must be visible.
            Assert.IsTrue(REFDetails.referralDetails_BannerName.Displayed);
            Assert.IsTrue(REFDetails.referralDetails_BannerDOB.Displayed);
            Assert.IsTrue(REFDetails.referralDetails_BannerAge.Displayed);
            Assert.IsTrue(REFDetails.referralDetails_BannerSex.Displayed);

            REFDetails.buttonEllipse.Click();
            Thread.Sleep(2000);
            REFDetails.linkPatientDetails.Click();
            Thread.Sleep(1000);

            PagePatientDetails PTDetails = new PagePatientDetails(SharedTestMethods.Driver);
            Assert.IsTrue(PTDetails.inputSSN.Displayed);
            
            SharedTestMethods.LogoutAndExit();

        }
    }
}
