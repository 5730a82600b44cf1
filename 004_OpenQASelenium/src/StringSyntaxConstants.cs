namespace OpenQA.Selenium
{
    /// <summary>
    /// Lets string parameters be tagged as JavaScript so development tools treat them as script.
    /// </summary>
    internal static class StringSyntaxConstants
    {
        /// <summary>
        /// The syntax identifier for strings containing JavaScript.
        /// </summary>
        public const string JavaScript = "javascript";
    }
}
