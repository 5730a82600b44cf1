/*
 * Clears the content of each piped element through Clear, using the shared loop and PassThru
 * handling of ProcessWebElementCommandBase.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommon.Clear, "WebElement")]
    [OutputType(typeof(IWebElement))]
    public class ClearWebElementCommand : ProcessWebElementCommandBase
    {
        protected override void ProcessWebElement(IWebElement webElement)
        {
            webElement.Clear();
        }
    }
}
