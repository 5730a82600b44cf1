/*
 * Saves a screenshot of each browser it handles to FileName, in the chosen image format.
 */
using System;
using System.Drawing.Imaging;
using System.Management.Automation;

namespace Evmeto.WebAutomation.Commands.WebBrowser
{
    [Cmdlet(VerbsCommon.New, "WebScreenshot")]
    [OutputType(typeof(IWebBrowser))]
    public class NewWebScreenShotCommand : ProcessWebBrowserCommandBase
    {
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateNotNullOrEmpty]
        public string FileName { get; set; }

        /// <summary>
        /// Format is ImageFormat.Png when the caller does not pass one. Any System.Drawing
        /// ImageFormat can be given instead.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ImageFormat Format { get; set; } = ImageFormat.Png;

        protected override void ProcessWebBrowser(IWebBrowser webBrowser)
        {
            if (webBrowser == null)
            {
                throw new ArgumentNullException("webBrowser");
            }

            webBrowser.TakeScreenShot(FileName, Format);
        }
    }
}
