/*
 * Maps patient-registration edit elements for PageFactory: the SSN, contact notes, the update
 * button and gender. Unlike the other pages it does not extend PageGlobalElements. The gender
 * properties read the live input value each time they are called, so they reflect the current
 * state of the form.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages.VA.QA.CCRA.TestCases.Pages
{
    public class PagePlayground
    {
        private readonly IWebDriver _driver;

        public PagePlayground(IWebDriver browser)
        {
            _driver = browser;
            Equals(browser, this);
            PageFactory.InitElements(browser, this);
        }

        // Page Elements ////////////////////////////////////////////////

        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Patient Registration')]")]
        public IWebElement moduleNamePatientRegistration { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Edit_0-item-PAPERID")]
        public IWebElement inputSSN { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Edit_0-item-PAPERContactNotes")]
        public IWebElement inputContactNotes { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Edit_0-button-update1")]

        public IWebElement btnUpdate { get; set; }

        /// <summary>
        /// Finds any element that contains this contact-note sentence, so a test can check that a
        /// saved note is shown.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//*[contains(text(),'Patient Prefers to be contacted via email')]")]
        public IWebElement inputContactNotesWithValue { get; set; }

        [FindsBy(How = How.Id, Using = "PAPerson_Edit_0-item-CTSEXDesc")]
        public IWebElement inputGender { get; set; }

        public bool IsFemale
        {
            get
            {
                // Reads the value attribute, which holds the current input text. The comparison is
                // exact and case-sensitive, so "female" gives false.
                var genderText = inputGender.GetAttribute("value");

                return genderText == "Female";
            }
        }

        public bool IsMale
        {
            get
            {
                // If the value is empty or any other text, both IsMale and IsFemale return false.
                var genderText = inputGender.GetAttribute("value");

                return genderText == "Male";
            }
        }


    }
}
