/*
 * Removes cookies by name from each browser it handles. The names come either directly or from
 * Cookie objects, and Cookie is the default parameter set.
 */
using System;
using System.Management.Automation;
using System.Net;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.Remove, "WebCookie", DefaultParameterSetName = "Cookie")]
    [OutputType(typeof(IWebBrowser))]
    public class RemoveWebCookieCommand : ProcessWebBrowserCommandBase
    {
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Cookie")]
        public Cookie[] Cookie { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string[] Name { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            // Any set other than Name, which here can only be Cookie, takes the else branch.
            if (ParameterSetName.Equals("Name", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var name in Name)
                {
                    webBrowser.RemoveCookie(name);
                }
            }
            else
            {
                foreach (var cookie in Cookie)
                {
                    // Only each cookie's Name reaches RemoveCookie. Its domain, path and value
                    // play no part in which cookie is removed.
                    webBrowser.RemoveCookie(cookie.Name);
                }
            }
        }
    }
}
