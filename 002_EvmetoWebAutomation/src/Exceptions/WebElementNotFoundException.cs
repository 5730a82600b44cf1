namespace Evmeto.WebAutomation.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class WebElementNotFoundException.
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public class WebElementNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebElementNotFoundException"/> class.
        /// </summary>
        public WebElementNotFoundException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebElementNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public WebElementNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebElementNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public WebElementNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebElementNotFoundException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected WebElementNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
