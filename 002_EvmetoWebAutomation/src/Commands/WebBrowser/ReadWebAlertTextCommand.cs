/*
 * Writes the text of the open alert in each piped browser, one string per browser.
 */
using System;
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommunications.Read, "WebAlertText")]
    [OutputType(typeof(string))]
    public class ReadWebAlertTextCommand : Cmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public IWebBrowser[] InputObject { get; set; }

        protected override void ProcessRecord()
        {
            foreach (var webBrowser in InputObject)
            {
                // A null entry throws partway through the loop, so the texts from earlier browsers
                // in the same array have already been written.
                if (webBrowser == null)
                {
                    throw new ArgumentNullException("webBrowser");
                }

                WriteObject(webBrowser.GetAlertText());
            }
        }
    }
}
