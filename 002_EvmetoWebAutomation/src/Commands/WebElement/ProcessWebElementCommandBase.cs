/*
 * Shared base for the element commands. It binds InputObject from the pipeline, runs the subclass
 * action on each element, and writes the element back out when PassThru is set.
 */
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebElement
{
    public abstract class ProcessWebElementCommandBase : PSCmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        public IWebElement[] InputObject { get; set; }

        [Parameter]
        public SwitchParameter PassThru { get; set; }

        protected override void ProcessRecord()
        {
            foreach (IWebElement element in InputObject)
            {
                // The action runs before the pass-through write, so an element whose action throws
                // is never written, and the rest of the array is skipped.
                ProcessWebElement(element);

                if (PassThru)
                {
                    WriteObject(element);
                }
            }
        }

        protected abstract void ProcessWebElement(IWebElement webElement);
   }
}
