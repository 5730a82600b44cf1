using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Evmeto.WebAutomation.Commands.WebBrowser;

namespace Selenium.Tests.WebAutomation
{
    // Test-only cmdlets: the licensed cmdlets of the module with their licence check skipped.
    class NoLicenceNewWebBrowser : NewWebBrowserCommand { protected override void BeginProcessing() { } }
    class NoLicenceAddWebCookie : AddWebBrowserCookieCommand { protected override void BeginProcessing() { } }
    class NoLicenceClearWebCookie : ClearWebBrowserCookieCommand { protected override void BeginProcessing() { } }
    class NoLicenceCloseWebAlert : CloseWebAlertCommand { protected override void BeginProcessing() { } }
    class NoLicenceNewWebScreenshot : NewWebScreenShotCommand { protected override void BeginProcessing() { } }
    class NoLicenceRemoveWebCookie : RemoveWebCookieCommand { protected override void BeginProcessing() { } }
    class NoLicenceOpenWebPage : OpenWebPageCommand { protected override void BeginProcessing() { } }
    class NoLicenceSendWebAlertCredential : SendWebAlertCredentialCommand { protected override void BeginProcessing() { } }
    class NoLicenceSetWebElementSearchTimeout : SetWebElementSearchTimeoutCommand { protected override void BeginProcessing() { } }
    class NoLicenceSetWebPageLoadTimeout : SetWebPageLoadTimeout { protected override void BeginProcessing() { } }
    class NoLicenceStepWebPageBack : StepWebPageBackCommand { protected override void BeginProcessing() { } }
    class NoLicenceSetWebTarget : SetWebTargetCommand { protected override void BeginProcessing() { } }
    class NoLicenceSetWebFrame : SetWebFrameCommand { protected override void BeginProcessing() { } }
    class NoLicenceUpdateWebPage : UpdateWebPageCommand { protected override void BeginProcessing() { } }
    class NoLicenceInvokeWebScript : InvokeWebScriptCommand { protected override void BeginProcessing() { } }

    /// <summary>A runspace holding every cmdlet of the module under its own name, licensed ones unlicensed.</summary>
    static class ModuleHost
    {
        public static Runspace Open(string baseUrl)
        {
            var unlicensed = typeof(ModuleHost).Assembly.GetTypes()
                .Where(t => t.Name.StartsWith("NoLicence")).ToDictionary(t => t.BaseType);
            var state = InitialSessionState.CreateDefault2();
            foreach (var type in typeof(NewWebBrowserCommand).Assembly.GetTypes().Where(t => !t.IsAbstract))
            {
                var cmdlet = type.GetCustomAttribute<CmdletAttribute>();
                if (cmdlet != null)
                {
                    state.Commands.Add(new SessionStateCmdletEntry(cmdlet.VerbName + "-" + cmdlet.NounName,
                        unlicensed.GetValueOrDefault(type, type), null));
                }
            }
            var runspace = RunspaceFactory.CreateRunspace(state);
            runspace.Open();
            runspace.SessionStateProxy.SetVariable("ErrorActionPreference", "Stop");
            runspace.SessionStateProxy.SetVariable("base", baseUrl);
            return runspace;
        }

        /// <summary>Runs a script; its output as base objects. A failing statement throws.</summary>
        public static List<object> Run(this Runspace runspace, string script)
        {
            using var ps = PowerShell.Create();
            ps.Runspace = runspace;
            return ps.AddScript(script).Invoke().Select(o => o?.BaseObject).ToList();
        }
    }

    /// <summary>Serves the test pages on 127.0.0.1 at a free port.</summary>
    sealed class PageServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, string> pages;

        public PageServer(Dictionary<string, string> pages)
        {
            this.pages = pages;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        public string Url { get; }

        void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); listener.BeginGetContext(Serve, null); }
            catch (Exception) { return; }
            var found = pages.TryGetValue(context.Request.Url.AbsolutePath, out var html);
            var body = Encoding.UTF8.GetBytes("<!DOCTYPE html><html>" + (html ?? "<title>Not found</title>") + "</html>");
            context.Response.StatusCode = found ? 200 : 404;
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose() => listener.Close();
    }
}
