/*
 * Selects an option in each piped select element by index, visible text or value, whichever
 * parameter set the caller used. The option is selected through the SelectOptionBy methods of
 * WebElement.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommon.Set, "WebElementSelection")]
    [OutputType(typeof(IWebElement))]
    public class SetWebElementSelectionCommand : ProcessWebElementCommandBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "Index")]
        public int Index { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Text")]
        public string Text { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Value")]
        public string Value { get; set; }

        protected override void ProcessWebElement(IWebElement webElement)
        {
            // The set names here are Index, Text and Value, not the ByIndex, ByText and ByValue
            // used by the clear command. The case labels must match these exact names.
            switch (ParameterSetName)
            {
                case "Index":
                    webElement.SelectOptionByIndex(Index);
                    break;

                case "Text":
                    webElement.SelectOptionByText(Text);
                    break;

                case "Value":
                    webElement.SelectOptionByValue(Value);
                    break;
            }
        }
    }
}
