// Stand-in for the QA team's UI framework (PRINENOR.QA.Common.UIFramework.Selenium): the
// EnvironmentManager that the CCRA suite asks for its browser. It starts Chrome through the
// chromedriver found beside the suite's assembly (the driver stand-in, see README).
namespace PRINENOR.QA.Common.UIFramework.Selenium
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using OpenQA.Selenium;
    using OpenQA.Selenium.Chrome;
    using OpenQA.Selenium.Remote;

    /// <summary>
    /// Creates the browser for a test and keeps it as the current driver until it is closed.
    /// </summary>
    public class EnvironmentManager
    {
        public static EnvironmentManager Instance { get; } = new EnvironmentManager();

        private IWebDriver _currentDriver;

        public IWebDriver CreateDriverInstance()
        {
            var service = ChromeDriverService.CreateDefaultService(
                Path.GetDirectoryName(typeof(EnvironmentManager).Assembly.Location));
            _currentDriver = new ScreenChromeDriver(service);
            return _currentDriver;
        }

        public void CloseCurrentDriver()
        {
            _currentDriver?.Quit();
            _currentDriver = null;
        }

        /// <summary>
        /// Chrome whose maximize sets the window to the screen's size: under Xvfb there is no window
        /// manager, and there chromedriver's own maximize fails ("Runtime.evaluate wasn't found").
        /// </summary>
        private class ScreenChromeDriver : ChromeDriver
        {
            public ScreenChromeDriver(ChromeDriverService service) : base(service)
            {
            }

            protected override Response Execute(string driverCommandToExecute, Dictionary<string, object> parameters)
            {
                if (driverCommandToExecute != DriverCommand.MaximizeWindow)
                {
                    return base.Execute(driverCommandToExecute, parameters);
                }

                var screen = (IList<object>)ExecuteScript("return [screen.availWidth, screen.availHeight];");
                return base.Execute(DriverCommand.SetWindowRect, new Dictionary<string, object>
                {
                    { "x", 0 }, { "y", 0 },
                    { "width", Convert.ToInt32(screen[0]) }, { "height", Convert.ToInt32(screen[1]) },
                });
            }
        }
    }
}
