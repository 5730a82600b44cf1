/*
 * Removes all cookies from each browser it is given by calling RemoveAllCookies, after rejecting a
 * null browser with ArgumentNullException.
 */
using System;
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.Clear, "WebCookie")]
    [OutputType(typeof(IWebBrowser))]
    public class ClearWebBrowserCookieCommand : ProcessWebBrowserCommandBase
    {
        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }

            webBrowser.RemoveAllCookies();
        }
    }
}
