using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NUnit.Framework;

namespace Selenium.Tests.GoogleSearch
{
    /// <summary>
    /// Runs the built GoogleSearch program as a user does, with the driver stand-in on PATH and the
    /// Google stand-in as the browser's proxy. The program leaves its browser open, so each run is
    /// started in a session of its own and every process of that session is ended afterwards.
    /// </summary>
    [TestFixture]
    public class GoogleSearchTests
    {
        private const string Usage = "GoogleSearch -b[browser type] -s[Search string]";

        private string _stubs;
        private string _googleLog;
        private int _googlePort;
        private Process _google;

        [OneTimeSetUp]
        public void StartGoogleStandIn()
        {
            var root = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs")))
            {
                root = root.Parent;
            }

            _stubs = Path.Combine(root.FullName, "stubs");
            _googleLog = Path.Combine(Path.GetTempPath(), "google-" + Guid.NewGuid().ToString("N") + ".log");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _googlePort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _google = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(_stubs, "google", "google.py")}\" --port {_googlePort} --log \"{_googleLog}\"")
            {
                RedirectStandardOutput = true
            });
            _google.StandardOutput.ReadLine();
        }

        [OneTimeTearDown]
        public void StopGoogleStandIn()
        {
            _google.Kill();
            _google.WaitForExit();
            File.Delete(_googleLog);
        }

        [TestCase("Chrome")]
        [TestCase("Mozilla")]
        [TestCase("ie")]
        public void Search_SubmitsTheKeywordToGoogle(string browser)
        {
            var keyword = "selenium-" + browser + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

            var output = RunGoogleSearch(() => Queries().Contains("query: " + keyword), "-b" + browser, "-s" + keyword);

            StringAssert.Contains("Searching...", output);
            CollectionAssert.Contains(Queries(), "query: " + keyword);
        }

        [TestCase(new object[] { new[] { "-bChrome" } }, TestName = "Usage_OneArgument")]
        [TestCase(new object[] { new[] { "-bChrome", "-xselenium" } }, TestName = "Usage_NoSearchKeyword")]
        [TestCase(new object[] { new[] { "-bChrome", "s" } }, TestName = "Usage_ArgumentTooShort")]
        public void Usage_IsShownForUnusableArguments(string[] args)
        {
            var output = RunGoogleSearch(null, args);

            StringAssert.Contains(Usage, output);
            StringAssert.DoesNotContain("Opening browser", output);
        }

        [Test]
        public void UnknownBrowser_SearchesNothing()
        {
            var before = Queries().Length;

            var output = RunGoogleSearch(null, "-bSafari", "-sselenium");

            StringAssert.Contains("Opening browser...", output);
            StringAssert.DoesNotContain("Going to google", output);
            StringAssert.DoesNotContain(Usage, output);
            Assert.AreEqual(before, Queries().Length);
        }

        private string[] Queries()
        {
            return File.Exists(_googleLog) ? File.ReadAllLines(_googleLog) : new string[0];
        }

        /// <summary>
        /// Runs GoogleSearch through setsid, waits for it to exit and, when given, for done to
        /// hold, then ends every process left in its session: the driver and the browser.
        /// </summary>
        private string RunGoogleSearch(Func<bool> done, params string[] args)
        {
            var program = Path.Combine(TestContext.CurrentContext.TestDirectory, "GoogleSearch");
            var start = new ProcessStartInfo("setsid")
            {
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetTempPath()
            };
            start.ArgumentList.Add(program);
            foreach (var arg in args)
            {
                start.ArgumentList.Add(arg);
            }

            start.Environment["PATH"] = Path.Combine(_stubs, "driver") + ":" + Environment.GetEnvironmentVariable("PATH");
            start.Environment["http_proxy"] = "http://127.0.0.1:" + _googlePort;
            start.Environment["no_proxy"] = "localhost,127.0.0.1";

            // The driver and the browser inherit the output pipe, so it is read as it comes
            // rather than to its end.
            var output = new StringBuilder();
            using (var process = Process.Start(start))
            {
                process.OutputDataReceived += (sender, e) => output.AppendLine(e.Data);
                process.BeginOutputReadLine();
                try
                {
                    Assert.IsTrue(process.WaitForExit(120000), "GoogleSearch did not exit");
                    for (var i = 0; done != null && !done() && i < 100; i++)
                    {
                        Thread.Sleep(100);
                    }
                }
                finally
                {
                    EndSession(process.Id);
                }

                process.WaitForExit();
            }

            return output.ToString();
        }

        private static void EndSession(int session)
        {
            foreach (var stat in Directory.GetDirectories("/proc").Select(d => Path.Combine(d, "stat")))
            {
                try
                {
                    // Fields after the command name: state, ppid, pgrp, session.
                    var text = File.ReadAllText(stat);
                    var fields = text.Substring(text.LastIndexOf(')') + 2).Split(' ');
                    if (int.Parse(fields[3]) == session)
                    {
                        Process.GetProcessById(int.Parse(Path.GetFileName(Path.GetDirectoryName(stat)))).Kill();
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
                {
                    // The process ended meanwhile.
                }
            }
        }
    }
}
