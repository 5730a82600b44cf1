using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Closes the current window of each browser; with PassThru the browser is written out.
    /// </summary>
    [Cmdlet(VerbsCommon.Close, "WebPage")]
    [OutputType(typeof(IWebBrowser))]
    public class CloseWebPageCommand : Cmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public IWebBrowser[] InputObject { get; set; }

        [Parameter]
        public SwitchParameter PassThru { get; set; }

        protected override void ProcessRecord()
        {
            foreach (var webBrowser in InputObject)
            {
                webBrowser.CloseWebPage();

                if (PassThru)
                {
                    WriteObject(webBrowser);
                }
            }
        }
    }
}
