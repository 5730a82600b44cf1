using System;
using OpenQA.Selenium;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.IE;

namespace Google_Search
{
    /// <summary>
    /// Console entry point that parses "-b" and "-s" options, opens the named browser and searches
    /// for the keyword.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Command line parameters: browser type and search keyword
            string browserType = null;
            string searchKeyword = null;

            bool error = GetCommandLineArgument(args, out browserType, out searchKeyword);
            if (error)
            {
                ShowHelp();
            }
            else
            {
                // Get the browser
                Console.WriteLine("Opening browser...");
                IWebDriver driver = GetBrowser(browserType);

                // A null driver means the browser could not be started or was not recognised.
                if (driver != null)
                {
                    // navigate to Google page
                    Console.WriteLine("Going to google search page...");
                    string url = @"http://www.google.com";
                    driver.Navigate().GoToUrl(url);

                    // Set the search string
                    Console.WriteLine("Entering search keyword...");
                    // "q" is the name of the search input field on the page loaded above.
                    IWebElement webElement = driver.FindElement(By.Name("q"));
                    webElement.SendKeys(searchKeyword);

                    // Submit the search
                    Console.WriteLine("Searching...");
                    // Submitting the form the input belongs to starts the search without needing a
                    // button element.
                    webElement.Submit();
                }
        
            }

        }

        /// <summary>
        /// Returns true when the arguments are unusable, so callers show help on true and proceed
        /// on false.
        /// </summary>
        private static bool GetCommandLineArgument(string[] args, out string browser, out string searchKeyword)
        {
            bool error = false;
            browser = null;
            searchKeyword = null;

            try
            {
                // There should be only 2 parameters which we want
                if (args.Length == 2)
                {
                    // number of required arguments found
                    int argNeeded = 0;

                    foreach (string arg in args)
                    {
                        // The argument is -x[value] where x can be b or s, so put it into different variable, s for search and b for browser type
                        string key = arg.Substring(0, 2);
                        switch (key)
                        {
                            case "-b":
                                browser = arg.Substring(2);
                                argNeeded++;
                                break;
                            case "-s":
                                searchKeyword = arg.Substring(2);
                                argNeeded++;
                                break;
                            default:
                                break;
                        }
                    }
                    // Now check if we get all required parameters or not; the same option twice
                    // also counts two, so both values must be set
                    if (argNeeded != 2 || browser == null || searchKeyword == null)
                    {
                        error = true;
                    }
                }
                else
                {
                    // Something wrong with parameters, show  error message
                    error = true;
                }
            }
            catch (Exception)
            {
                error = true;
            }

            return error;
        }

        private static IWebDriver GetBrowser(string browserType)
        {
            IWebDriver driver = null;
            // Upper-casing makes the browser name case-insensitive, so "mozilla", "Chrome" and
            // "ie" all match.
            string browser = browserType.ToUpperInvariant();
            try
            {
                // An unrecognised name falls through to default and returns null, so Main skips
                // the search without printing anything.
                switch (browser)
                {
                    case "MOZILLA":
                        driver = new FirefoxDriver();
                        break;
                    case "CHROME":
                        driver = new ChromeDriver();
                        break;
                    case "IE":
                        InternetExplorerOptions options = new InternetExplorerOptions();
                        // Without this option the IE driver refuses to start when Protected Mode
                        // settings differ across security zones.
                        options.IntroduceInstabilityByIgnoringProtectedModeSettings = true;
                        driver = new InternetExplorerDriver(options);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Unable to get instance of web driver. Please make sure you have installed it." + Environment.NewLine);
            }
            

            return driver;
        }

        private static void ShowHelp()
        {
            string usage = "Invalid parameters." + Environment.NewLine + Environment.NewLine +
                            "GoogleSearch -b[browser type] -s[Search string]" + Environment.NewLine + Environment.NewLine +
                            "\tSpecify all information required for searching." + Environment.NewLine + Environment.NewLine +
                            " -b\tbrowser to use, values:[Mozilla|Chrome|IE]" + Environment.NewLine +
                            " -s\tsearch keyword" + Environment.NewLine + Environment.NewLine;
            Console.WriteLine(usage);
        }

    }
}
