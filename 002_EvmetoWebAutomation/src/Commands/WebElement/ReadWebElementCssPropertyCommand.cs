/*
 * Writes the value the driver reports for the named CSS property of each piped element, one string
 * per element.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommunications.Read, "WebElementCssProperty")]
    [OutputType(typeof(string))]
    public class ReadWebElementCssPropertyCommand : Cmdlet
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
                // GetCssValue rejects an empty name and raises WebBrowserClosedException once the
                // owning browser is closed.
                WriteObject(element.GetCssValue(Name));
            }
        }
    }
}
