/*
 * Types the Keys string into each piped element through SendKeys, then passes the element on when
 * PassThru is set.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommunications.Send, "WebElementKeys")]
    [OutputType(typeof(IWebElement))]
    public class SendWebElementKeysCommand : ProcessWebElementCommandBase
    {
        [Parameter(Mandatory = true, Position = 1)]
        public string Keys { get; set; }

        protected override void ProcessWebElement(IWebElement webElement)
        {
            webElement.SendKeys(Keys);
        }
    }
}
