/*
 * Writes the cookies of each piped browser: all of them when Name is absent, or only the one named
 * cookie.
 */
using System.Management.Automation;
using System.Net;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.Get, "WebCookie")]
    [OutputType(typeof(Cookie))]
    public class GetWebCookieCommand : Cmdlet
    {
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        public IWebBrowser[] InputObject { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        protected override void ProcessRecord()
        {
            foreach (var webBrowser in InputObject)
            {
                // ValidateNotNullOrEmpty rejects an empty Name, so this test is true only when
                // Name was not passed.
                if (string.IsNullOrEmpty(Name))
                {
                    // The true argument makes PowerShell enumerate the list, so each cookie goes
                    // down the pipeline as its own object.
                    WriteObject(webBrowser.ListCookies(), true);
                }
                else
                {
                    Cookie cookie = webBrowser.GetCookie(Name);
                    // When GetCookie gives null, nothing is written for that browser and the loop
                    // moves to the next one.
                    if (cookie != null)
                    {
                        WriteObject(cookie);
                    }
                }
            }
        }
    }
}
