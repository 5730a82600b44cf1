/*
 * Page object for the referral details edit screen, holding locators for the banner, the lookups
 * (referral category, payor, level of care, service requested, clinically indicated date, status,
 * network) with their fixed options, the free-text comment fields and the Update button. Most
 * helpers follow one pattern: click a lookup to open its list, sleep so the rows render, click a
 * chosen option, then sleep again so the form settles. The ClearField helpers read a field's value
 * first and clear and wait only when it is non-empty. Nothing is saved until SelectUpdateAndWait
 * clicks Update, so callers change fields first and call it last.
 */
using System;
using System.Linq;
using System.Threading;
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;
using OpenQA.Selenium.Support.UI;


namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PageReferralDetails : PageGlobalElements
    {
        private readonly IWebDriver _driver;
        /// <summary>
        /// InitElements binds each FindsBy property to a lookup that runs when the property is
        /// read, so the object can be built before the screen finishes loading. An element still
        /// absent at use throws NoSuchElementException.
        /// </summary>
        public PageReferralDetails(IWebDriver browser)
        {
            _driver = browser;
            this.Equals(browser);
            PageFactory.InitElements(browser, this);
        }

        public bool IsRightPage
        {
            get { return true; }
        }

        /// <summary>
        /// Matches any element whose own text contains "Referral Details", so it finds the first
        /// such element anywhere on the page, not only a heading.
        /// </summary>
        [FindsByAttribute(How = How.XPath, Using = "//*[contains(text(),'Referral Details')]")]
        public IWebElement moduleReferralDetails { get; set; }

        /// <summary>
        /// Caption of form section 3, located by the section index in its id rather than by its
        /// text.
        /// </summary>
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-section-3-caption")]
        public IWebElement moduleInsDetails { get; set; }

        /// <summary>
        /// Opens the banner's action menu; NavigateToTaskEditView clicks it before clicking the Add
        /// Task entry.
        /// </summary>
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-misc-actionButtonIcon")]
        public IWebElement buttonEllipse { get; set; }

        [FindsByAttribute(How = How.XPath, Using = "//*[contains(text(),'Additional Referral Information')]")]
        public IWebElement linkAdditionalReferralInfo { get; set; }

        [FindsByAttribute(How = How.XPath, Using = "//*[contains(text(),'Add Task')]")]
        public IWebElement linkAddTask { get; set; }


        //Banner Name Field
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERSurname")]
        public IWebElement referralDetails_BannerName { get; set; }

        //Banner DOB Field
        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERDOB")]
        public IWebElement referralDetails_BannerDOB { get; set; }


        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERAge")]
        public IWebElement referralDetails_BannerAge { get; set; }


        [FindsByAttribute(How = How.Id, Using = "PAPerson_Banner-row-0-item-BANNERSex")]
        public IWebElement referralDetails_BannerSex { get; set; }

        //lookup Referral Category
        [FindsByAttribute(How = How.XPath, Using = "//div[@aria-label ='Referral Category Lookup']")]
        public IWebElement lookupReferralCategory { get; set; }

        //lookup Payor
        [FindsByAttribute(How = How.XPath, Using = "//div[@aria-label ='Payor Lookup']")]
        public IWebElement lookupPayor { get; set; }

        //input Level of Care
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-ADMCATDesc")]
        public IWebElement inputLevelOfCare { get; set; }

        //input Service Requested
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-SPPPDesc")]
        public IWebElement inputServiceRequested { get; set; }

        //lookup Level of Care
        [FindsByAttribute(How = How.XPath, Using = "//div[@aria-label ='Level of Care Lookup']")]
        public IWebElement lookupLevelOfCare { get; set; }

        //option Level of Care - Basic
        [FindsByAttribute(How = How.XPath,
            Using = "//span[@id='PAWaitingList_Edit_0-item-ADMCATDesc-lookupRow-0-value-0'][contains(text(),'Basic')]")]
        public IWebElement levelOfCare_OptionBasic { get; set; }

        //option Level of Care - Complex
        [FindsByAttribute(How = How.XPath, Using = "//span[@id='PAWaitingList_Edit_0-item-ADMCATDesc-lookupRow-1-value-0'][contains(text(),'Complex')]")]
        public IWebElement levelOfCare_OptionComplex { get; set; }

        //option Level of Care - Moderate
        [FindsByAttribute(How = How.XPath, Using = "//span[@id='PAWaitingList_Edit_0-item-ADMCATDesc-lookupRow-2-value-0'][contains(text(),'Moderate')]")]
        public IWebElement levelOfCare_OptionModerate { get; set; }

        //option Level of Care - Urgent
        [FindsByAttribute(How = How.XPath, Using = "//span[@id='PAWaitingList_Edit_0-item-ADMCATDesc-lookupRow-3-value-0'][contains(text(),'Urgent')]")]
        public IWebElement levelOfCare_OptionUrgent { get; set; }


        //input Medical Necessity
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLPresentComplaint")]
        public IWebElement inputMedicalNecessity { get; set; }



        //lookup Clinically Indicated Date
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLTreatmentStartDate-lookup")]
        public IWebElement clinicallyIndicatedDate_lookup { get; set; }

        //lookup Service Requested
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-SPPPDesc-lookup")]
        public IWebElement serviceRequested_lookup { get; set; }


        //input Clinically Indicated Date - 28 - valid date
        [FindsByAttribute(How = How.XPath,
            Using = "//span[starts-with(@id,'PAWaitingList_Edit_0-item-WLTreatmentStartDate-tcDate-date-')][text()='28']")]
        public IWebElement clinicallyIndicatedDate_ValidDate { get; set; }


        //input Clinically Indicated Date
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLTreatmentStartDate")]
        public IWebElement inputClinicallyIndicatedDate { get; set; }

        //input Service Requested = ANGIOGRAPHY, ADRENAL, UNILAT, SELECTIVE, RADIOLOGICAL S&I
        [FindsByAttribute(How = How.XPath,
            Using = "//span[contains(text(),'ANGIOGRAPHY, ADRENAL, UNILAT, SELECTIVE, RADIOLOGICAL S&I')]")]
        public IWebElement serviceRequested_ValidOption { get; set; }

        //Select Referral Category Inpatient
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'Inpatient')]")]
        public IWebElement referralCategory_OptionInpatient { get; set; }


        //PAYOR = PRINENOR
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-INSTDesc-lookupRow-0-value-1")]
        public IWebElement payorOptionVA { get; set; }

        //Select Referral Category Outpatient
        [FindsByAttribute(How = How.XPath, Using = "//span[contains(text(),'Outpatient')]")]
        public IWebElement referralCategoryOptionOutpatient { get; set; }

        //Referral Category - *Required
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-SUBTDesc")]
        public IWebElement inputReferralCategory { get; set; }

        //Button Update
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-button-update1")]
        public IWebElement btnUpdate_RefDetPage { get; set; }

        //Payor 
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-INSTDesc")]
        public IWebElement inputPayor { get; set; }

        //medical necessity
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLPresentComplaint")]
        public IWebElement fieldMedicalNecessity { get; set; }

        //clinical review notes
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLTriageNotes")]
        public IWebElement fieldClinicalReviewNotes { get; set; }

        //processing comments
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLRemarks")]
        public IWebElement fieldProcessingComments { get; set; }

        //Verify Banner Info
        public void VerifyBannerInfo_ReferralDetails()
        {
            //Verify the Banner Displayed Values - Surname, DOB, age, sex
            Assert.IsTrue(referralDetails_BannerName.Displayed);
            // Each assertion reads a banner property, so an absent field throws
            // NoSuchElementException before the assertion runs, while a present but hidden field
            // fails the assertion.
            Assert.IsTrue(referralDetails_BannerAge.Displayed);
            Assert.IsTrue(referralDetails_BannerDOB.Displayed);
            Assert.IsTrue(referralDetails_BannerAge.Displayed);
            Assert.IsTrue(referralDetails_BannerSex.Displayed);
        }

        /// <summary>
        /// Reads the current value and clears the field only when it holds text, sleeping three
        /// seconds so the form can react. An empty or null value returns at once with no wait. The
        /// other ClearField helpers follow the same steps for their own field.
        /// </summary>
        public void ClearFieldLevelOfCare()
        {
            string actualLevelOfCare1 = inputLevelOfCare.GetAttribute("value");

            if (!String.IsNullOrEmpty(actualLevelOfCare1))
            {
                inputLevelOfCare.Clear();
                Thread.Sleep(3000);
            }
        }

        public void ClearFieldMedicalNecessity()
        {
            string actualValue1 = inputMedicalNecessity.GetAttribute("value");

            if (!String.IsNullOrEmpty(actualValue1))
            {
                inputMedicalNecessity.Clear();
                Thread.Sleep(3000);
            }
        }


        public void ClearFieldClinicallyIndicatedDate()
        {
            string actualValue1 = inputClinicallyIndicatedDate.GetAttribute("value");

            if (!String.IsNullOrEmpty(actualValue1))
            {
                inputClinicallyIndicatedDate.Clear();
                Thread.Sleep(3000);
            }
        }

        //CC-2023
        public void ClearFieldServiceRequested()
        {
            string actualText = inputServiceRequested.GetAttribute("value");

            if (!String.IsNullOrEmpty(actualText))
            {
                inputServiceRequested.Clear();
                Thread.Sleep(3000);
            }
        }

        //CC-2023
        public void ClearFieldReferralCategory()
        {
            string actualValue = inputReferralCategory.GetAttribute("value");

            if (!String.IsNullOrEmpty(actualValue))
            {
                inputReferralCategory.Clear();
                Thread.Sleep(3000);
            }
        }

        public void ClearFieldPayor()
        {
            string actualValue = inputPayor.GetAttribute("value");

            if (!String.IsNullOrEmpty(actualValue))
            {
                inputPayor.Clear();
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// Clears the three free-text fields without checking their values first, with a two-second
        /// sleep after each, about six seconds in all. fieldMedicalNecessity shares its id with
        /// inputMedicalNecessity, so both address the same control.
        /// </summary>
        public void ClearAllUsedCommentFields()
        {
            fieldMedicalNecessity.Clear();
            Thread.Sleep(2000);
            fieldClinicalReviewNotes.Clear();
            Thread.Sleep(2000);
            fieldProcessingComments.Clear();
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Opens the date lookup, waits one second for the calendar, clicks day 28 and waits three
        /// seconds for the field to fill.
        /// </summary>
        public void SelectClinicallyIndicatedDate()
        {
            clinicallyIndicatedDate_lookup.Click();
            Thread.Sleep(1000);
            // The day cell is matched by its text "28" among the calendar's day labels, so it is
            // found in whichever month is displayed.
            clinicallyIndicatedDate_ValidDate.Click();
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Opens the service requested lookup and picks the option with the full angiography
        /// description. The XPath searches the whole page, and the first span whose text contains
        /// that description is the one clicked.
        /// </summary>
        public void SelectCerviceRequestedValue()
        {
            serviceRequested_lookup.Click();
            Thread.Sleep(1000);
            serviceRequested_ValidOption.Click();
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Level of care options are matched by both row index and text (Complex is row 1, Urgent
        /// row 3), so if the list is reordered the locator finds nothing rather than clicking a
        /// different row.
        /// </summary>
        public void SelectLevelOfCareValueComplex()
        {
            lookupLevelOfCare.Click();
            Thread.Sleep(1000);
            levelOfCare_OptionComplex.Click();
            Thread.Sleep(2000);
        }

        //CC-2023
        public void SelectLevelOfCareValueUrgent()
        {
            lookupLevelOfCare.Click();
            Thread.Sleep(1000);
            levelOfCare_OptionUrgent.Click();
            Thread.Sleep(2000);
        }

        //CC-15211
        public void SelectReferralCategoryOutpatientOption()
        {
            // No wait follows the option click and nothing is asserted first, so the caller has to
            // wait before relying on the new category.
            lookupReferralCategory.Click();
            Thread.Sleep(2000);
            referralCategoryOptionOutpatient.Click();
        }

        public void SelectReferralCategoryInpatientOption()
        {
            // Both category options are asserted visible before Inpatient is chosen, so the test
            // fails if the lookup did not open. The option locators search the whole page by text.
            lookupReferralCategory.Click();
            Thread.Sleep(1000);
            Assert.IsTrue(referralCategory_OptionInpatient.Displayed);
            Assert.IsTrue(referralCategoryOptionOutpatient.Displayed);
            referralCategory_OptionInpatient.Click();
        }

        /// <summary>
        /// The payor option is found by id alone, row 0 column 1 of the payor list, so whichever
        /// payor is listed first gets clicked. Displayed is asserted first, so an unopened list
        /// fails the test.
        /// </summary>
        public void SelectPayorVAOption()
        {
            lookupPayor.Click();
            Thread.Sleep(2000);
            Assert.IsTrue(payorOptionVA.Displayed);
            payorOptionVA.Click();
        }

        //Navigate to Task Edit - CC-2266
        public PageTaskEdit NavigateToTaskEditView()
        {
            // Opens the banner menu and chooses Add Task. It then builds a PageTaskEdit over
            // SharedTestMethods.Driver, not the driver passed to this page, and checks that the
            // task edit caption and the required task item field are displayed before returning a
            // page object for that view.
            buttonEllipse.Click();
            Thread.Sleep(2000);
            linkAddTask.Click();
            Thread.Sleep(2000);
            var pageTaskEdit = new PageTaskEdit(SharedTestMethods.Driver);
            Assert.IsTrue(pageTaskEdit.moduleNameTaskEdit.Displayed);
            Assert.IsTrue(pageTaskEdit.fieldTaskItem_Required.Displayed);
            return new PageTaskEdit(SharedTestMethods.Driver);
        }

        //Status
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLSDesc-lookup")]
        public IWebElement Status_lookup { get; set; }

        /// <summary>
        /// Status options are matched by row and text: Appointment Made is row 2 and Initial is row
        /// 0, both in column 1 of the status list.
        /// </summary>
        [FindsByAttribute(How = How.XPath,
            Using = "//span[@id='PAWaitingList_Edit_0-item-WLSDesc-lookupRow-2-value-1'][contains(text(),'Appointment Made')]")]
        public IWebElement referralStatusOptionApptmtMade { get; set; }

        [FindsByAttribute(How = How.XPath,
            Using = "//span[@id='PAWaitingList_Edit_0-item-WLSDesc-lookupRow-0-value-1'][contains(text(),'Initial')]")]
        public IWebElement referralStatusInitial { get; set; }

        //Network
        [FindsByAttribute(How = How.Id, Using = "PAWaitingList_Edit_0-item-WLTDesc-lookup")]
        public IWebElement Network_lookup { get; set; }

        /// <summary>
        /// CCN1 is row 0 column 1, while Not Allocated is row 4 column 0, so the two network
        /// locators read different columns of the list.
        /// </summary>
        [FindsByAttribute(How = How.XPath,
            Using = "//span[@id='PAWaitingList_Edit_0-item-WLTDesc-lookupRow-0-value-1'][contains(text(),'CCN1')]")]
        public IWebElement networkOptionCCN1 { get; set; }

        [FindsByAttribute(How = How.XPath,
            Using = "//span[@id='PAWaitingList_Edit_0-item-WLTDesc-lookupRow-4-value-0'][contains(text(),'Not Allocated')]")]
        public IWebElement networkOptionNotAllocated { get; set; }

        //CC-2142
        public void ChangeReferralStatusToApptmtMade()
        {
            // The four Change helpers share this sequence: open the lookup, wait one second, click
            // the option, wait three seconds. None of them clicks Update.
            Status_lookup.Click();
            Thread.Sleep(1000);
            referralStatusOptionApptmtMade.Click();
            Thread.Sleep(3000);
        }

        //CC-2142
        public void ChangeReferralStatusToInitial()
        {
            Status_lookup.Click();
            Thread.Sleep(1000);
            referralStatusInitial.Click();
            Thread.Sleep(3000);
        }

        //CC-2142
        public void ChangeNetworkToCCN1()
        {
            Network_lookup.Click();
            Thread.Sleep(1000);
            networkOptionCCN1.Click();
            Thread.Sleep(3000);
        }

        //CC-2142
        public void ChangeNetworkToNotAllocated()
        {
            Network_lookup.Click();
            Thread.Sleep(1000);
            networkOptionNotAllocated.Click();
            Thread.Sleep(3000);
        }


        public void SelectUpdateAndWait()
        {
            // Clicks Update and sleeps a fixed three seconds so the save can finish before the
            // caller reads or asserts on the page.
            btnUpdate_RefDetPage.Click();
            Thread.Sleep(3000);
        }
    }
}
