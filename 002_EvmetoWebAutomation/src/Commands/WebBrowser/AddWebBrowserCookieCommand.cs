/*
 * Adds cookies to each browser it handles, taking either ready-made Cookie objects or the parts of
 * a single cookie. The Default set binds Cookie, and the Name set binds Name and Value (positions
 * 1 and 2) with optional Path, Domain and Expires. ProcessWebBrowser chooses its branch from
 * ParameterSetName and passes each cookie to AddCookie.
 */
using System;
using System.Management.Automation;
using System.Net;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.Add, "WebCookie")]
    [OutputType(typeof(IWebBrowser))]
    public class AddWebBrowserCookieCommand : ProcessWebBrowserCommandBase
    {
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Default")]
        public Cookie[] Cookie { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string Domain { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public DateTime? Expires { get; set; }

        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string Path { get; set; }

        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string Value { get; set; }

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }

            if (ParameterSetName.Equals("Name", StringComparison.Ordinal))
            {
                // Path and Domain stay null when they are not given and go to the Cookie
                // constructor as they are. A missing Expires becomes DateTime.MinValue, the value
                // a Cookie holds when no expiry is set.
                var cookie = new Cookie(Name, Value, Path, Domain)
                {
                    Expires = Expires ?? DateTime.MinValue
                };

                webBrowser.AddCookie(cookie);
            }
            else
            {
                // Cookies are added one at a time, in array order.
                foreach (var cookie in Cookie)
                {
                    webBrowser.AddCookie(cookie);
                }
            }
        }
    }
}
