/*
 * Accepts or dismisses the open alert in each browser it handles.
 */
using System;
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.Close, "WebAlert")]
    [OutputType(typeof(IWebBrowser))]
    public class CloseWebAlertCommand : ProcessWebBrowserCommandBase
    {
        [Parameter(Mandatory = false)]
        public SwitchParameter Dismiss { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }

            // Dismiss is an optional switch, so the alert is accepted when it is absent. There is
            // no choice that leaves the alert open.
            if (Dismiss)
            {
                webBrowser.DismissAlert();
            }
            else
            {
                webBrowser.AcceptAlert();
            }
        }
    }
}
