/*
 * Clicks each piped element by supplying Click to the loop in ProcessWebElementCommandBase,
 * optionally passing the element on.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsLifecycle.Invoke, "WebElementClick")]
    [OutputType(typeof(IWebElement))]
    public class InvokeWebElementClickCommand : ProcessWebElementCommandBase
    {
        protected override void ProcessWebElement(IWebElement webElement)
        {
            webElement.Click();
        }
    }
}
