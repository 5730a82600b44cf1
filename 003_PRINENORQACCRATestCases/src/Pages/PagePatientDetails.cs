/*
 * Page object for the patient details edit screen, holding locators for the registration form, its
 * contact notes and gender fields, and the patient banner, plus helpers built on them. The
 * constructor binds every locator through PageFactory, so each property finds its element on the
 * current page when it is read, not when the object is made. The gender properties read the gender
 * field's value. The clearing helper saves and then reopens the screen through a PageHome object.
 * The banner check asserts that all four banner fields are displayed.
 */
using System;
using System.Threading;
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;
using OpenQA.Selenium.Support.UI;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PagePatientDetails : PageGlobalElements
    {
        private readonly IWebDriver _driver;
        public PagePatientDetails(IWebDriver browser)
        {
            _driver = browser;
            this.Equals(browser);
            PageFactory.InitElements(browser, this);
        }

        //Module Name Patient Registration
        [FindsByAttribute(How = How.XPath, Using = "//*[contains(text(),'Patient Registration')]")]
        public IWebElement moduleNamePatientRegistration { get; set; }

        [FindsByAttribute(How = How.Id, Using = "PAPerson_Edit_0-item-PAPERID")]
        public IWebElement inputSSN { get; set; }

        [FindsByAttribute(How = How.Id, Using = "PAPerson_Edit_0-item-PAPERContactNotes")]
        public IWebElement inputContactNotes { get; set; }

        [FindsByAttribute(How = How.Id, Using = "PAPerson_Edit_0-button-update1")]
        public IWebElement btnUpdate { get; set; }

        /// <summary>
        /// The two locators below find the contact notes control by name plus a class: ng-not-empty
        /// for a filled field and ng-empty for an empty one. XPath contains() is a substring test,
        /// and "ng-not-empty" does not contain "ng-empty", so the two never match the same state.
        /// </summary>
        [FindsByAttribute(How = How.XPath, Using = "//*[@name='PAPERContactNotes'][contains(@class,'ng-not-empty')]")]
        public IWebElement inputContactNotesWithValue { get; set; }

        [FindsByAttribute(How = How.XPath, Using = "//*[@name='PAPERContactNotes'][contains(@class,'ng-empty')]")]
        public IWebElement inputContactNotesEmpty { get; set; }

        //GET PATIENT GENDER
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Edit_0-item-CTSEXDesc")]
        public IWebElement inputGender { get; set; }

        //Preauthorization Button
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Edit_0-item-PackagesLnk-link")]
        public IWebElement buttonPreauthorizaton { get; set; }

        //Banner Name Field
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERSurname")]
        public IWebElement patientDetails_BannerName { get; set; }

        //Banner DOB Field
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERDOB")]
        public IWebElement patientDetails_BannerDOB { get; set; }

        //Banner Age Field
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERAge")]
        public IWebElement patientDetails_BannerAge { get; set; }

        //Banner Sex Field
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERSex")]
        public IWebElement patientDetails_BannerSex { get; set; }

        //Bools to check gender selection
        public bool IsFemale
        {
            // This is an exact, case-sensitive match on the field's value attribute. Any other
            // value, including null when the attribute is absent, gives false, so IsFemale and
            // IsMale can both be false.
            get
            {
                String actualValue = this.inputGender.GetAttribute("value");
                return actualValue == "Female";
            }
        }

        public bool IsMale
        {
            get
            {
                String actualValue = this.inputGender.GetAttribute("value");
                return actualValue == "Male";
            }
        }

        /// <summary>
        /// Clears the contact notes and saves with Update. It then reopens patient details through
        /// the home page's ellipsis menu and sleeps six seconds so the reloaded form is in place
        /// before the caller reads it again.
        /// </summary>
        public void ClearContactNotesField(PageHome home)
        {
            inputContactNotes.Clear();
            btnUpdate.Click();
            home.buttonEclipse.Click();
            home.linkPatientDetails.Click();
            Thread.Sleep(6000);
        }

        //Verify Banner Info
        public void VerifyBannerInfo_PatientDetails()
        {
            //Verify the Banner Displayed Values - Surname, DOB, age, sex
            Assert.IsTrue(patientDetails_BannerName.Displayed);
            Assert.IsTrue(patientDetails_BannerDOB.Displayed);
            Assert.IsTrue(patientDetails_BannerAge.Displayed);
            Assert.IsTrue(patientDetails_BannerSex.Displayed);
        }
    }
}
