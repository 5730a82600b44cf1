/*
 * Writes the value of the named attribute for each piped element, one string per element, in input
 * order.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommunications.Read, "WebElementAttribute")]
    [OutputType(typeof(string))]
    public class ReadWebElementAttributeCommand : Cmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public IWebElement[] InputObject { get; set; }

        [Parameter(Mandatory = true, Position = 1)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        protected override void ProcessRecord()
        {
            foreach (var element in InputObject)
            {
                // WebElement.GetAttribute checks Name again and rethrows driver errors as
                // WebAutomationException.
                WriteObject(element.GetAttribute(Name));
            }
        }
    }
}
