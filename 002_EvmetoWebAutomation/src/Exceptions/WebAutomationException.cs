namespace Evmeto.WebAutomation.Exceptions
{
    using System;

    /// <summary>
    /// Class WebAutomationException.
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class WebAutomationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebAutomationException"/> class.
        /// </summary>
        public WebAutomationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebAutomationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public WebAutomationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebAutomationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public WebAutomationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
