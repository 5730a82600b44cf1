/*
 * Deselects an option in each piped select element, identified by index, visible text or value.
 * The three parameter sets exclude each other, so ParameterSetName names the one the caller used.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommon.Clear, "WebElementSelection")]
    [OutputType(typeof(IWebElement))]
    public class ClearWebElementSelectionCommand : ProcessWebElementCommandBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ByIndex")]
        public int Index { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByText")]
        [ValidateNotNullOrEmpty]
        public string Text { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByValue")]
        [ValidateNotNullOrEmpty]
        public string Value { get; set; }

        protected override void ProcessWebElement(IWebElement webElement)
        {
            // Each case maps to a ClearOptionBy method of WebElement. That method wraps
            // SelectElement and turns driver failures, such as a non-select element, into
            // WebAutomationException.
            switch (ParameterSetName)
            {
                case "ByIndex":
                    webElement.ClearOptionByIndex(Index);
                    break;

                case "ByText":
                    webElement.ClearOptionByText(Text);
                    break;

                case "ByValue":
                    webElement.ClearOptionByValue(Value);
                    break;
            }
        }
    }
}
