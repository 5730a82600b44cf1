using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    /// <summary>
    /// Closes each browser; with PassThru the closed browser is still written out.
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
            foreach (var element in InputObject)
            {
                element.Close();

                if (PassThru)
                {
                    WriteObject(element);
                }
            }
        }
    }
}
