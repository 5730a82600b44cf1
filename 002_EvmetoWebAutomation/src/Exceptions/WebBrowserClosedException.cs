namespace Evmeto.WebAutomation.Exceptions
{
    using System;

    /// <summary>
    /// Class WebBrowserClosedException.
    /// </summary>
    public class WebBrowserClosedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebBrowserClosedException"/> class.
        /// </summary>
        public WebBrowserClosedException()
            : base("The web browser has been closed.")
        {
        }
    }
}
