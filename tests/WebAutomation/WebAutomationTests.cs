using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Evmeto.WebAutomation.Commands.WebBrowser;
using Evmeto.WebAutomation.Exceptions;
using NUnit.Framework;

namespace Selenium.Tests.WebAutomation
{
    /// <summary>
    /// The module's jobs through its own cmdlets, in one Chromium browser ($b) started for the fixture.
    /// </summary>
    [TestFixture]
    public class WebAutomationTests
    {
        static readonly Dictionary<string, string> Pages = new Dictionary<string, string>
        {
            ["/"] = "<head><title>Home</title></head><body>" +
                "<form action='/b'><input id='q' name='q' class='field' value='start'><input name='n' class='field'></form>" +
                "<a id='link' href='/b'>Go to page B</a>" +
                "<div id='box' style='color: rgb(255, 0, 0)' data-x='42'><span class='inner'>one</span><span class='inner'>two</span></div>" +
                "<select id='one'><option value='a'>Alpha</option><option value='b'>Beta</option></select>" +
                "<select id='many' multiple><option value='x'>Ex</option><option value='y'>Why</option><option value='z'>Zed</option></select>" +
                "<button id='alert' onclick=\"alert('Hello')\">A</button>" +
                "<button id='confirm' onclick=\"document.title = confirm('Sure?')\">C</button>" +
                "<button id='prompt' onclick=\"document.title = prompt('Name?')\">P</button>" +
                "<iframe name='f1' src='/inner'></iframe></body>",
            ["/b"] = "<title>B</title><p id='b'>Page B</p>",
            ["/inner"] = "<title>Inner</title><p id='inner'>Inside</p>",
        };

        PageServer server;
        Runspace runspace;
        string folder;

        [OneTimeSetUp]
        public void StartBrowser()
        {
            server = new PageServer(Pages);
            runspace = ModuleHost.Open(server.Url);
            folder = Directory.CreateTempSubdirectory("webautomation").FullName;
            runspace.SessionStateProxy.SetVariable("dir", folder);
            Run("$b = New-WebBrowser -BrowserType Chrome");
        }

        [OneTimeTearDown]
        public void QuitBrowser()
        {
            try { Run("Remove-WebBrowser $b"); }
            finally
            {
                runspace.Dispose();
                server.Dispose();
                Directory.Delete(folder, true);
            }
        }

        [SetUp]
        public void OpenHome() => Run("Open-WebPage $b \"$base/\"");

        List<object> Run(string script) => runspace.Run(script);

        Exception Refusal(string script) => Assert.Catch(() => Run(script)).GetBaseException();

        [Test]
        public void NewWebBrowser_StartsEachBrowserType_WithUrlAndTimeouts()
        {
            foreach (var type in new[] { "Chrome", "Firefox", "InternetExplorer" })
            {
                Assert.That(Run($"$w = New-WebBrowser -BrowserType {type} -Url \"$base/b\" -SearchTimeout 00:00:01 -PageLoadTimeout 00:00:20; " +
                    "try { $w.Title; $w.WebElementSearchTimeout.TotalSeconds; $w.PageLoadTimeout.TotalSeconds } finally { Remove-WebBrowser $w }"),
                    Is.EqualTo(new object[] { "B", 1, 20 }), type);
            }
        }

        [Test]
        public void Navigation_OpensStepsBackAndForwardAndRefreshes()
        {
            Assert.That(Run("Open-WebPage $b \"$base/b\" -PassThru | % Title; Step-WebPageBack $b -PassThru | % Title; " +
                "Step-WebPageForward $b -PassThru | % Title; Invoke-WebScript $b -Script 'document.title = \"changed\"'; " +
                "Update-WebPage $b -PassThru | % Title"), Is.EqualTo(new object[] { "B", "Home", "B", "B" }));
        }

        [Test]
        public void GetWebElement_FindsByEachMethod_FromBrowserOrElement()
        {
            Assert.That(Run("(Get-WebElement $b -Name q -First).TagName; (Get-WebElement $b -Id box -First).TagName; " +
                "@(Get-WebElement $b -ClassName field).Count; @(Get-WebElement $b -CssSelector 'select option').Count; " +
                "(Get-WebElement $b -LinkText 'Go to page B' -First).Text; (Get-WebElement $b -LinkText 'page' -Partial).Text; " +
                "@(Get-WebElement $b -TagName select).Count; $box = Get-WebElement $b -XPath \"//div[@id='box']\" -First; " +
                "(Get-WebElement $box -ClassName inner).Text -join ','; $box | Get-WebElement -TagName span -First | % Text"),
                Is.EqualTo(new object[] { "input", "div", 2, 5, "Go to page B", "Go to page B", 2, "one,two", "one" }));
        }

        [Test]
        public void ElementActions_ClearTypeClickAndSubmit_PassingThrough()
        {
            Assert.That(Run("$q = Get-WebElement $b -Id q -First; " +
                "Clear-WebElement $q -PassThru | Send-WebElementKeys -Keys hello -PassThru | Read-WebElementAttribute -Name value; " +
                "Get-WebElement $b -Id link -First | Invoke-WebElementClick -PassThru | Out-Null; $b.Title; Open-WebPage $b \"$base/\"; " +
                "Get-WebElement $b -Id q -First | Send-WebElementKeys -Keys x -PassThru | Submit-WebElement -PassThru | Out-Null; $b.Url"),
                Is.EqualTo(new object[] { "hello", "B", server.Url + "/b?q=startx&n=" }));
        }

        [Test]
        public void ReadElement_GivesAttributeAndCssProperty()
        {
            Assert.That(Run("$box = Get-WebElement $b -Id box -First; Read-WebElementAttribute $box data-x; Read-WebElementCssProperty $box color"),
                Is.EqualTo(new object[] { "42", "rgba(255, 0, 0, 1)" }));
        }

        [Test]
        public void SelectLists_ListSelectAndClearByIndexTextAndValue()
        {
            Assert.That(Run("$one = Get-WebElement $b -Id one -First; $many = Get-WebElement $b -Id many -First; " +
                "(Get-WebElementOption $one).Text -join ','; Set-WebElementSelection $one -Text Beta; (Get-WebElementSelection $one).Text; " +
                "Set-WebElementSelection $many -Index 0; Set-WebElementSelection $many -Value y; Set-WebElementSelection $many -Text Zed; " +
                "(Get-WebElementSelection $many -All).Text -join ','; Clear-WebElementSelection $many -Index 0; " +
                "Clear-WebElementSelection $many -Text Why; (Get-WebElementSelection $many -All).Text -join ','; " +
                "Clear-WebElementSelection $many -Value z; @(Get-WebElementSelection $many).Count"),
                Is.EqualTo(new object[] { "Alpha,Beta", "Beta", "Ex,Why,Zed", "Zed", 0 }));
        }

        [Test]
        public void Cookies_AddGetRemoveAndClear()
        {
            Assert.That(Run("Clear-WebCookie $b; Add-WebCookie $b -Name a -Value 1; " +
                "Add-WebCookie $b -Cookie (New-Object Net.Cookie 'b', '2'), (New-Object Net.Cookie 'c', '3'); " +
                "(Get-WebCookie $b | Sort-Object Name).Name -join ','; (Get-WebCookie $b -Name b).Value; " +
                "Remove-WebCookie $b -Name a; Remove-WebCookie $b (Get-WebCookie $b -Name b); (Get-WebCookie $b).Name; " +
                "Clear-WebCookie $b; @(Get-WebCookie $b).Count"),
                Is.EqualTo(new object[] { "a,b,c", "2", "c", 0 }));
        }

        [Test]
        public void Alerts_ReadAcceptDismissAndType()
        {
            Assert.That(Run("Invoke-WebElementClick (Get-WebElement $b -Id alert -First); Read-WebAlertText $b; Close-WebAlert $b; " +
                "Invoke-WebElementClick (Get-WebElement $b -Id confirm -First); Close-WebAlert $b -Dismiss; $b.Title; " +
                "Invoke-WebElementClick (Get-WebElement $b -Id prompt -First); Send-WebAlertKeys $b Ann -PassThru | Close-WebAlert; $b.Title"),
                Is.EqualTo(new object[] { "Hello", "false", "Ann" }));

            // Chromium's driver has no command for alert credentials: the request reaches it and is refused.
            Run("Invoke-WebElementClick (Get-WebElement $b -Id alert -First)");
            try
            {
                Assert.That(Refusal("Send-WebAlertCredential $b (New-Object PSCredential 'user', (ConvertTo-SecureString 'pw' -AsPlainText -Force))"),
                    Is.TypeOf<NotImplementedException>().With.Message.Contains("unknown command"));
            }
            finally { Run("Close-WebAlert $b"); }
        }

        [Test]
        public void FramesAndTargets_SwitchEachWay()
        {
            Assert.That(Run("Set-WebFrame $b -Index 0; (Get-WebElement $b -Id inner -First).Text; Set-WebTarget $b -ParentFrame; " +
                "Set-WebFrame $b -Name f1; (Get-WebElement $b -Id inner -First).Text; Set-WebTarget $b -DefaultContent; " +
                "Set-WebFrame $b -Element (Get-WebElement $b -TagName iframe -First); (Get-WebElement $b -Id inner -First).Text; " +
                "Set-WebTarget $b -Window $b.CurrentWindowHandle; Set-WebTarget $b -ActiveElement; @(Get-WebElement $b -Id inner).Count; " +
                "Invoke-WebElementClick (Get-WebElement $b -Id alert -First); Set-WebTarget $b -Alert; Close-WebAlert $b"),
                Is.EqualTo(new object[] { "Inside", "Inside", "Inside", 0 }));
        }

        [Test]
        public void Timeouts_SetByTimeSpanOrSeconds()
        {
            Assert.That(Run("Set-WebElementSearchTimeout $b -Seconds 2; $b.WebElementSearchTimeout.TotalSeconds; " +
                "Set-WebElementSearchTimeout $b ([TimeSpan]::Zero); $b.WebElementSearchTimeout.TotalSeconds; " +
                "Set-WebPageLoadTimeout $b -Seconds 30; $b.PageLoadTimeout.TotalSeconds; " +
                "Set-WebPageLoadTimeout $b 00:01:00; $b.PageLoadTimeout.TotalSeconds"),
                Is.EqualTo(new object[] { 2, 0, 30, 60 }));
        }

        [Test]
        public void InvokeWebScript_PassesArgumentsAndElements()
        {
            Assert.That(Run("$q = Get-WebElement $b -Id q -First; " +
                "Invoke-WebScript $b -Script 'arguments[0].value = arguments[1] + arguments[2]' -Arguments $q, 'set', 5; " +
                "Read-WebElementAttribute $q value"), Is.EqualTo(new object[] { "set5" }));
        }

        [Test]
        public void NewWebScreenshot_SavesPngByDefault()
        {
            Run("New-WebScreenshot $b \"$dir/default.jpg\"");
            Assert.That(File.ReadAllBytes(Path.Combine(folder, "default.jpg"))[..4], Is.EqualTo(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }));

            // Selenium 3.141 on .NET Core writes PNG only, so another -Format reaches it and is refused.
            Assert.That(Refusal("New-WebScreenshot $b \"$dir/other.gif\" -Format ([Drawing.Imaging.ImageFormat]::Gif)"),
                Is.TypeOf<WebAutomationException>().With.Message.Contains("PNG"));
        }

        [Test]
        public void Close_ClosesAWindowOrTheBrowser()
        {
            Assert.That(Run("$main = $b.CurrentWindowHandle; Invoke-WebScript $b -Script 'window.open(\"/b\")'; " +
                "Set-WebTarget $b -Window ($b.WindowHandles | ? { $_ -ne $main }); " +
                "Close-WebPage $b -PassThru | Set-WebTarget -Window $main; @($b.WindowHandles).Count; $b.IsClosed; " +
                "$w = New-WebBrowser -BrowserType Chrome; Remove-WebBrowser $w; $w.IsClosed"),
                Is.EqualTo(new object[] { 1, false, true }));
        }

        [Test]
        public void LicensedCmdlet_OfTheRealModule_Refuses()
        {
            var state = InitialSessionState.CreateDefault2();
            state.ImportPSModule(typeof(NewWebBrowserCommand).Assembly.Location);
            using var real = RunspaceFactory.CreateRunspace(state);
            real.Open();
            real.SessionStateProxy.SetVariable("ErrorActionPreference", "Stop");
            Assert.That(Assert.Catch(() => real.Run("New-WebBrowser -BrowserType Chrome")).GetBaseException(),
                Is.TypeOf<LicenseException>());
        }

        [Test]
        public void ElementNotFound_GivesNothing()
        {
            Assert.That(Run("@(Get-WebElement $b -Id none).Count; $null -eq (Get-WebElement $b -Id none -First); " +
                "$box = Get-WebElement $b -Id box -First; @(Get-WebElement $box -TagName select).Count; $null -eq (Get-WebElement $box -Id q -First)"),
                Is.EqualTo(new object[] { 0, true, 0, true }));
        }

        [Test]
        public void ClosedBrowser_Refuses()
        {
            Run("$w = New-WebBrowser -BrowserType Chrome -Url \"$base/\"; $e = Get-WebElement $w -Id q -First; Remove-WebBrowser $w");
            foreach (var script in new[] { "Open-WebPage $w \"$base/\"", "Get-WebElement $w -Id q -First", "Send-WebElementKeys $e x", "Get-WebCookie $w", "Remove-WebBrowser $w" })
            {
                Assert.That(Refusal(script), Is.TypeOf<WebBrowserClosedException>(), script);
            }
        }

        [Test]
        public void ScreenshotFormat_FollowsFileExtension_WhenFormatIsNull()
        {
            Run("New-WebScreenshot $b \"$dir/shot.PNG\" -Format $null");
            Assert.That(File.ReadAllBytes(Path.Combine(folder, "shot.PNG"))[..4], Is.EqualTo(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }));
            Assert.That(Refusal("New-WebScreenshot $b \"$dir/shot.jpg\" -Format $null").Message, Does.Contain("PNG"), "JPEG chosen, refused by Selenium on .NET Core");
            Assert.That(Refusal("New-WebScreenshot $b \"$dir/shot.bin\" -Format $null"),
                Is.TypeOf<WebAutomationException>().With.Message.Contains("extension .bin"));
        }

        [Test]
        public void SetWebTarget_Frame_ByIndexNameOrElement()
        {
            Assert.That(Run("Set-WebTarget $b -Frame 0; (Get-WebElement $b -Id inner -First).Text; Set-WebTarget $b -DefaultContent; " +
                "Set-WebTarget $b -Frame f1; (Get-WebElement $b -Id inner -First).Text; Set-WebTarget $b -DefaultContent; " +
                "$frame = Get-WebElement $b -TagName iframe -First; Set-WebTarget $b -Frame $frame; (Get-WebElement $b -Id inner -First).Text"),
                Is.EqualTo(new object[] { "Inside", "Inside", "Inside" }));
            Assert.That(Refusal("Set-WebTarget $b -DefaultContent; Set-WebTarget $b -Frame 1.5"), Is.TypeOf<InvalidOperationException>());
        }
    }
}
