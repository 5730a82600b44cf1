using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    /// <summary>
    /// Submits each piped element through Submit, passing the element on when PassThru is set.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Submit, "WebElement")]
    [OutputType(typeof(IWebElement))]
    public class SubmitWebElementCommand : ProcessWebElementCommandBase
    {
        protected override void ProcessWebElement(IWebElement webElement)
        {
            webElement.Submit();
        }
    }
}
