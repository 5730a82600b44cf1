/*
 * Builds WebBrowser wrappers around Selenium drivers for Chrome, Firefox or Internet Explorer.
 * Each creator looks for the driver service executable in the directory of the executing assembly
 * and hides its console window. CreateDefaultWebBrowser reads the current user's http URL
 * association from the Windows registry and maps its ProgId to one of the three creators. A
 * missing key, a missing value or any other ProgId all end in the same WebAutomationException.
 */
namespace Evmeto.WebAutomation.Helpers
{
    using System;
    using System.IO;
    using System.Reflection;

    using Evmeto.WebAutomation.Core;
    using Evmeto.WebAutomation.Exceptions;

    using Microsoft.Win32;
    using OpenQA.Selenium.Chrome;
    using OpenQA.Selenium.Firefox;
    using OpenQA.Selenium.IE;

    /// <summary>
    /// Class WebBrowserFactory.
    /// </summary>
    public class WebBrowserFactory
    {
        #region Constants

        /// <summary>
        /// The default browser registry key
        /// </summary>
        private const string DefaultBrowserRegKey =
            @"SOFTWARE\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";

        #endregion Constants

        #region Other members

        /// <summary>
        /// Creates a web browser.
        /// </summary>
        /// <returns>IWebBrowser.</returns>
        /// <exception cref="WebAutomationException">Failed to determine default internet browser</exception>
        public static IWebBrowser CreateDefaultWebBrowser()
        {
            // OpenSubKey opens the key read-only and returns null when it does not exist; the
            // using block releases the handle on every path.
            using (var registryKey = Registry.CurrentUser.OpenSubKey(DefaultBrowserRegKey))
            {
                if (registryKey == null)
                {
                    throw CreateDefaultWebBrowserException();
                }

                // The cast fails with InvalidCastException if ProgId is stored as a non-string
                // registry type.
                var progId = (string)registryKey.GetValue("ProgId");

                if (progId == null)
                {
                    throw CreateDefaultWebBrowserException();
                }

                // Matching is exact and case-sensitive. For example, "ChromeHTML" selects Chrome,
                // while a ProgId of any other browser falls through to the default branch.
                switch (progId)
                {
                    case "IE.HTTP":
                        return CreateInternetExplorerBrowser();
                    case "ChromeHTML":
                        return CreateChromeBrowser();
                    case "FirefoxURL":
                        return CreateFirefoxBrowser();
                    default:
                        throw CreateDefaultWebBrowserException();
                }
            }
        }

        /// <summary>
        /// Creates the chrome browser.
        /// </summary>
        /// <returns>IWebBrowser.</returns>
        public static IWebBrowser CreateChromeBrowser()
        {
            // The driver executable must sit beside this assembly, or starting the service fails.
            var defaultService = ChromeDriverService.CreateDefaultService(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            defaultService.HideCommandPromptWindow = true;

            var options = new ChromeOptions();
            // Asks Chrome not to show its information bars.
            options.AddArguments("disable-infobars");

            // The third argument is the command timeout: each driver command may take up to 10
            // seconds.
            return new WebBrowser(new ChromeDriver(defaultService, options, TimeSpan.FromSeconds(10)));
        }

        /// <summary>
        /// Creates the firefox browser.
        /// </summary>
        /// <returns>IWebBrowser.</returns>
        public static IWebBrowser CreateFirefoxBrowser()
        {
            var defaultService = FirefoxDriverService.CreateDefaultService(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            defaultService.HideCommandPromptWindow = true;

            var options = new FirefoxOptions();

            // Firefox gets a much longer command timeout of 180 seconds per command.
            return new WebBrowser(new FirefoxDriver(defaultService, options, TimeSpan.FromSeconds(180)));
        }

        /// <summary>
        /// Creates the internet explorer browser.
        /// </summary>
        /// <returns>IWebBrowser.</returns>
        public static IWebBrowser CreateInternetExplorerBrowser()
        {
            var defaultService = InternetExplorerDriverService.CreateDefaultService(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            defaultService.HideCommandPromptWindow = true;

            // These options let the IE driver start even when Protected Mode differs between
            // security zones or the zoom is not 100%, at the cost of less reliable behaviour.
            var options = new InternetExplorerOptions
                          {
                              IntroduceInstabilityByIgnoringProtectedModeSettings = true,
                              IgnoreZoomLevel = true
                          };

            // No command timeout is passed, so the driver's default applies.
            return new WebBrowser(new InternetExplorerDriver(defaultService, options));
        }

        /// <summary>
        /// Creates the default web browser exception.
        /// </summary>
        /// <returns>WebAutomationException.</returns>
        private static Exception CreateDefaultWebBrowserException()
        {
            // The exception is returned rather than thrown, so each caller writes its own throw
            // statement.
            return new WebAutomationException("Failed to determine default internet browser");
        }

        #endregion Other members
    }
}
