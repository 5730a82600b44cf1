/*
 * Writes every option of each piped select element as its own IWebElement.
 */
using System;
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    [Cmdlet(VerbsCommon.Get, "WebElementOption")]
    [OutputType(typeof(IWebElement))]
    public class GetWebElementOptionCommand : Cmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        public IWebElement[] InputObject { get; set; }

        protected override void ProcessRecord()
        {
            foreach (var element in InputObject)
            {
                // A null entry throws ArgumentNullException and ends the loop after the earlier
                // elements' options were written.
                if (element == null)
                {
                    throw new ArgumentNullException("InputObject");
                }

                // The true flag streams the options out one at a time rather than as one
                // collection.
                WriteObject(element.GetOptions(), true);
            }
        }
    }
}
