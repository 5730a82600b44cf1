/*
 * Writes the selected options of each piped select element. With the All switch it writes every
 * selected option; without it, only the one GetSelectedOption gives.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommon.Get, "WebElementSelection")]
    [OutputType(typeof(IWebElement))]
    public class GetWebElementSelectionCommand : Cmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        public IWebElement[] InputObject { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter All { get; set; }

        protected override void ProcessRecord()
        {
            foreach (var element in InputObject)
            {
                ProcessWebElement(element);
            }
        }

        void ProcessWebElement(IWebElement webElement)
        {
            if (All)
            {
                // Without the enumeration flag, a multi-select would come out as one collection
                // object rather than one element per option.
                WriteObject(webElement.GetSelectedOptions(), true);
            }
            else
            {
                IWebElement selectedOption = webElement.GetSelectedOption();
                // GetSelectedOption gives null when nothing is selected, so such an element adds
                // nothing to the output and does not fail.
                if (selectedOption != null)
                {
                    WriteObject(selectedOption);
                }
            }
        }
    }
}
