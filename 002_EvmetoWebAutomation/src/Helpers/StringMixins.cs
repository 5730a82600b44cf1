/*
 * Extension method that copies the characters of a SecureString into an ordinary managed string,
 * as WebBrowser does before passing a password to an alert.
 */
namespace Evmeto.WebAutomation.Helpers
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Class StringMixins.
    /// </summary>
    public static class StringMixins
    {
        #region Other members

        /// <summary>
        /// Converts to unsecure string.
        /// </summary>
        /// <param name="securePassword">The secure password.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToUnsecureString(this SecureString securePassword)
        {
            // A null input gives an empty string instead of an exception.
            if (securePassword == null)
            {
                return string.Empty;
            }

            // Starting at IntPtr.Zero lets the finally block run even when allocation fails.
            var calculatedUnmanagedString = IntPtr.Zero;

            try
            {
                calculatedUnmanagedString = Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                return Marshal.PtrToStringUni(calculatedUnmanagedString);
            }
            finally
            {
                // The unmanaged copy is wiped before being freed, so the plain text is left only
                // in the returned string.
                Marshal.ZeroFreeGlobalAllocUnicode(calculatedUnmanagedString);
            }
        }

        #endregion Other members
    }
}
