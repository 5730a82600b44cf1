/*
 * Maps patient-list elements to locators on top of PageGlobalElements. The constructor stores the
 * driver and lets PageFactory fill the annotated properties. IsRightPage and Temp return true
 * without looking at the page.
 */
using System.Collections.Generic;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PagePatientList : PageGlobalElements
    {
        private readonly IWebDriver _driver;

        public PagePatientList(IWebDriver browser)
        {
            _driver = browser;
            Equals(browser, this);
            PageFactory.InitElements(browser, this);
        }

        public bool IsRightPage => true;

        // Page Elements ////////////////////////////////////////////////

        [FindsBy(How = How.Id, Using = "PAPerson_List_0-row-0-item-Name")]
        public IWebElement linkPatientFirst { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Patient List')]")]
        public IWebElement pageNamePatientList { get; set; }

        /// <summary>
        /// Finds this patient by text contained in a span, so it matches wherever that text appears
        /// on the page.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Zerotwotwo')]")]
        public IWebElement patientWithReferrence { get; set; }

        /// <summary>
        /// The two same-last-name locators differ only in the tc-shortcutkey-childof value of the
        /// enclosing cell, 3 here and 2 below. This picks two separate rows that show the same name
        /// text.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//td[@tc-shortcutkey-childof='3']//span[contains(text(),'HSRMPATIENT')]")]
        public IWebElement patientWithSameLN_1 { get; set; }

        [FindsBy(How = How.XPath, Using = "//td[@tc-shortcutkey-childof='2']//span[contains(text(),'HSRMPATIENT')]")]
        public IWebElement patientWithSameLN_2 { get; set; }


        ////////////////////////////////////////////////////////////////

        public bool Temp()
        {
            return true;
        }
    }
}
