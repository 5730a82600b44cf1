/*
 * Page object for the task edit form. Radio options are found by the text of a span, lookups by
 * their aria-label, and the comments field, header and button by id. The _Required locators add a
 * required-attribute test to the XPath, so reading one throws NoSuchElementException when that
 * input is not marked required; this lets a test check which fields are mandatory.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.PageObjects;

namespace PRINENOR.QA.CCRA.TestCases.Pages
{
    public class PageTaskEdit
    {
        private readonly IWebDriver _driver;

        /// <summary>
        /// InitElements only installs lookups. No element on the form is searched until a property
        /// is read, so this object can be created before the form is open.
        /// </summary>
        public PageTaskEdit(IWebDriver browser)
        {
            _driver = browser;

            //Check that we're on the right page.
            if (!browser.Equals(this))
                PageFactory.InitElements(browser, this);
        }

        #region Task Item RadioButton Options CommunityDetail Task List
        /// <summary>
        /// contains(text(), ...) is a substring test and the first matching span in document order
        /// wins, so a label such as 'Message' also matches any earlier span whose text includes
        /// that word.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Message')]")]
        public IWebElement taskItemOption_Message { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Pre Certification')]")]
        public IWebElement taskItemOption_PreCertification { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Case Management')]")]
        public IWebElement taskItemOption_CaseManagement { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Patient Contact')]")]
        public IWebElement taskItemOption_PatientContact { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Process Preauthorizationt')]")]
        public IWebElement taskItemOption_ProcessPreauthorization { get; set; }
        #endregion Task Item RadioButton Options CommunityDetail Task List

        #region Task Priority RadioButton Options
        /// <summary>
        /// Short texts like 'Normal' or 'Soon' match any span containing them, so the element
        /// returned is whichever such span comes first in the page.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Normal')]")]
        public IWebElement priorityOption_Normal { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Repeat')]")]
        public IWebElement priorityOption_Repeat { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Emergency/ASAP')]")]
        public IWebElement priorityOption_EmergencyASAP { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Soon')]")]
        public IWebElement priorityOption_Soon { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Urgent')]")]
        public IWebElement priorityOption_Urgent { get; set; }
        #endregion Task Priority RadioButton Options
        #region Assign to User RadioButton Options
        /// <summary>
        /// Assign-to-user options are located the same way, each by its full label text, so entries
        /// sharing the 'Community' prefix still resolve to different spans.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Auto Allocation Process')]")]
        public IWebElement assignToUserOption_AutoAllocationProcess { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Community Clinician')]")]
        public IWebElement assignToUserOption_CommunityClinician { get; set; }

        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Community Network Provider')]")]
        public IWebElement assignToUserOption_CommunityNetworkProvider { get; set; }
        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Community Staff Member')]")]
        public IWebElement assignToUserOption_CommunityStaffMember { get; set; }


        [FindsBy(How = How.XPath, Using = "//span[contains(text(),'Demo User')]")]
        public IWebElement assignToUserOption_DemoUser { get; set; }
        #endregion Assign to User RadioButton Options

        #region Comments Field
        /// <summary>
        /// Id-based locators here and below match one exact id string, unlike the substring text
        /// searches above.
        /// </summary>
        [FindsBy(How = How.Id, Using = "epr_TaskList_Edit_0-item-Comments")]
        public IWebElement fieldComments { get; set; }
        #endregion Comments Field

        #region TaskEdit Lookups
        [FindsBy(How = How.Id, Using = "epr_TaskList_Edit_0-header-caption")]
        public IWebElement moduleNameTaskEdit { get; set; }

        /// <summary>
        /// Each lookup is the div whose aria-label equals the given text exactly, so any change in
        /// the label wording stops the locator from matching.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//div[@aria-label ='Task Item Lookup']")]
        public IWebElement lookupTaskItem { get; set; }

        [FindsBy(How = How.XPath, Using = "//div[@aria-label ='Priority Lookup']")]
        public IWebElement lookupPriority { get; set; }

        [FindsBy(How = How.XPath, Using = "//div[@aria-label ='Status Lookup']")]
        public IWebElement lookuptatus { get; set; }

        [FindsBy(How = How.XPath, Using = "//div[@aria-label ='Assign Task to User Lookup']")]
        public IWebElement lookupAssignTaskToUser { get; set; }

        [FindsBy(How = How.XPath, Using = "//div[@aria-label ='Assign Task to Group Lookup']")]
        public IWebElement lookupAssignedToUser { get; set; }

        [FindsBy(How = How.XPath, Using = "//div[@aria-label ='Assign Task to Group Lookup']")]
        public IWebElement lookupAssignTaskToGroupr { get; set; }
        #endregion TaskEdit Lookups

        #region Field Required(Check) TaskEdit Lookups
        /// <summary>
        /// Both predicates must hold: an input named TaskItem that also has required='required'. If
        /// the attribute is absent, the proxy finds nothing when it is read.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//input[@name ='TaskItem'][@required='required']")]
        public IWebElement fieldTaskItem_Required { get; set; }

        [FindsBy(How = How.XPath, Using = "//input[@name ='OECPRDesc'][@required='required']")]
        public IWebElement fieldPriority_Required { get; set; }

        [FindsBy(How = How.XPath, Using = "//input[@name ='Status'][@required='required']")]
        public IWebElement fieldStatus_Required { get; set; }

        /// <summary>
        /// These two have no required test, so they locate the assign inputs whether or not those
        /// inputs are mandatory.
        /// </summary>
        [FindsBy(How = How.XPath, Using = "//input[@name ='AssignToUser']")]
        public IWebElement fieldAssignTaskToUser { get; set; }

        [FindsBy(How = How.XPath, Using = "//input[@name ='AssignGroup']")]
        public IWebElement fieldAssignTaskToGroup { get; set; }
        #endregion Field Required(Check) TaskEdit Lookups

        #region Buttons
        [FindsBy(How = How.Id, Using = "epr_TaskList_Edit_0-button-close1")]
        public IWebElement btnUpdate_TaskEditPage { get; set; }
        #endregion Buttons

    }
}
