// Stand-in for the QA team's UI framework (PRINENOR.QA.Common.UIFramework.Selenium): the
// EnvironmentManager that the CCRA suite asks for its browser. It starts Chrome through the
// chromedriver found beside the suite's assembly (the driver stand-in, see README).
namespace PRINENOR.QA.Common.UIFramework.Selenium
{
    using System.IO;
    using OpenQA.Selenium;
    using OpenQA.Selenium.Chrome;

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
            _currentDriver = new ChromeDriver(service);
            return _currentDriver;
        }

        public void CloseCurrentDriver()
        {
            _currentDriver?.Quit();
            _currentDriver = null;
        }
    }
}
