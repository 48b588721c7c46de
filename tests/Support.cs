/*
 * Gives the UI tests a loopback HTTP server and a harness that opens the tool form over a fresh
 * temp folder. Tool copies the example tool-service JSON files into that folder and points
 * ViaToolService.DataFolder, the session and export paths and the site-root table at the folder
 * and at LocalSite. It then writes a session file with zero intervals, starts the form and pumps
 * Windows messages until BtnProses is enabled. Tests read the form's private fields by reflection
 * and answer modal dialogs from a timer. Parallel runs are turned off because those paths and site
 * roots are static, so every Tool shares them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Serenity.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>A local copy of the site (stubs/example/site) on a loopback port; each answer is a little late,
    /// sets a cookie, and the last request's Cookie header is kept. Plain sockets on one thread of its own.</summary>
    public sealed class LocalSite : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free loopback port, which the constructor reads back to
        /// build Root.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public string Root { get; }
        public string LastCookie { get; private set; }
        /// <summary>
        /// Every request served counts, 404s included. Tests compare the value before and after an
        /// action to tell whether the browser reached the server.
        /// </summary>
        public int Requests { get; private set; }

        public LocalSite(string folder)
        {
            listener.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    // Stop in Dispose makes AcceptTcpClient throw, which ends this loop.
                    // IsBackground keeps the thread from holding the process open.
                    try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                    using (client)
                    using (var stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream);
                        // The target is the second word of the request line, so GET
                        // /category/agriculture HTTP/1.1 gives /category/agriculture. A connection
                        // that sends nothing falls back to /.
                        string target = reader.ReadLine()?.Split(' ')[1] ?? "/";
                        string line, cookie = null;
                        // Headers end at the first blank line; any request body is never read.
                        // LastCookie becomes null when no Cookie header came.
                        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                            if (line.StartsWith("Cookie:", StringComparison.OrdinalIgnoreCase)) cookie = line.Substring(7).Trim();
                        LastCookie = cookie;
                        Requests++;
                        // The query string is cut off and the slashes are trimmed, so / maps to
                        // the site folder itself and any folder serves its index.html.
                        string path = Path.Combine(folder, target.Split('?')[0].Trim('/'));
                        if (Directory.Exists(path)) path = Path.Combine(path, "index.html");
                        byte[] body = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                        // Every answer sets visitor=1, so after the first page the browser sends
                        // it back. Connection: close matches the using blocks, which close the
                        // socket after each answer.
                        byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {(File.Exists(path) ? "200 OK" : "404 Not Found")}\r\nContent-Type: text/html; charset=utf-8\r\n" +
                            $"Set-Cookie: visitor=1; Path=/\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                        Thread.Sleep(300);
                        stream.Write(head, 0, head.Length);
                        stream.Write(body, 0, body.Length);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>Opens the tool as the host does, over a fresh copy of the example data and the local site.</summary>
    public sealed class Tool : IDisposable
    {
        public const string Site = "https://www.indotrading.com";
        /// <summary>
        /// The example data is found four folders above the test output folder.
        /// </summary>
        public static readonly string Example = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/example"));
        /// <summary>
        /// A new folder for each Tool keeps one test's lists, leads, sessions and exports away from
        /// the next test.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "obsalin-test-" + Guid.NewGuid().ToString("N"));
        public readonly LocalSite Server = new LocalSite(Path.Combine(Example, "site"));
        public FrmIndotradingCom Form;

        public Tool(Action<AppSettings> settings = null)
        {
            // With a WindowsFormsSynchronizationContext on the test thread, awaits in the form
            // resume on this thread, and Pump runs those continuations through DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(Path.Combine(Folder, "toolservice"));
            foreach (var file in Directory.GetFiles(Path.Combine(Example, "toolservice")))
                File.Copy(file, Path.Combine(Folder, "toolservice", Path.GetFileName(file)));
            ViaToolService.DataFolder = Path.Combine(Folder, "toolservice");
            App.PathSessions = Path.Combine(Folder, "sessions") + Path.DirectorySeparatorChar;
            App.PathExports = Path.Combine(Folder, "exports");
            // Fills the same table that the start program's site setting fills, mapping the site
            // root onto the local server.
            AxBrowser.SiteRoots[Site] = Server.Root;
            // All four intervals are 0 for quick runs. A test's settings callback may change them,
            // or any other field, before the session file is written.
            var cfg = new AppSettings { IntervalListMin = 0, IntervalListMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
            settings?.Invoke(cfg);
            Directory.CreateDirectory(App.PathSessions);
            // The file is written before the form exists. OptionsTests reads the same file name
            // back to check what OK saved.
            File.WriteAllText(Path.Combine(App.PathSessions, "54-test-1.json"), Newtonsoft.Json.JsonConvert.SerializeObject(new AppSession("", "", cfg)));
            Form = new FrmIndotradingCom(new Account { Code = "test", Id = "1" }, new HostMenu());
            Form.Show();
            Form.Start();
            // Construction waits up to Pump's 30 second default for BtnProses to be enabled, and
            // fails the test otherwise.
            Assert.True(Pump(() => Control<Button>("BtnProses").Enabled), "the tool did not get ready");
        }

        /// <summary>
        /// Single throws if the name is missing or duplicated anywhere under the form, and the cast
        /// throws on a wrong control type.
        /// </summary>
        public T Control<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();
        /// <summary>
        /// A wrong field name gives a null FieldInfo, so GetValue then throws. Only private
        /// instance fields declared on FrmIndotradingCom are found.
        /// </summary>
        public T Field<T>(string name) => (T)typeof(FrmIndotradingCom).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        /// <summary>
        /// These properties read the field on every call, so they follow the form after it replaces
        /// an object, as the options test checks with Browser.
        /// </summary>
        public AppSession Session => Field<AppSession>("Session");
        public AxBrowser Browser => Field<AxBrowser>("Browser");
        public AxScrape Result => Field<AxScrape>("Result");
        public string LogText => string.Join("\n", Field<AxLog>("Log").Datas.Select(l => l.Message));

        public void Open(string path)
        {
            // Setting Source starts the navigation. If the load does not complete in time, the
            // browser's current Url becomes the failure message.
            Browser.WebView.Source = new Uri(Site + path);
            var loaded = Browser.WaitLoadedAsync();
            Assert.True(Pump(() => loaded.IsCompleted), Browser.Url);
        }

        /// <summary>
        /// Only second-level nodes are searched, so the text must name a sub-list, and it must be
        /// unique across all lists.
        /// </summary>
        public void Check(string list) => Control<TreeView>("SaveToList").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == list).Checked = true;

        /// <summary>Does the act, answering each dialog it opens with the given button; gives the dialog's message.</summary>
        public string Answer(DialogResult answer, Action act) => WithDialog(act, dialog => dialog.DialogResult = answer);

        /// <summary>Does the act and hands each modal dialog it opens to the answer; gives the dialog's message.</summary>
        public string WithDialog(Action act, Action<Form> answer)
        {
            // text stays null until a modal dialog is seen, and it doubles as the stop condition
            // for the Pump below.
            string text = null;
            // A Windows Forms timer ticks on the UI thread, even inside the modal loop that
            // ShowDialog runs within act, so the dialog gets answered before act returns.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, because answering a dialog closes it and
                // changes OpenForms during the loop.
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // The control named Message gives the text when the dialog has one, otherwise
                    // the dialog's title does; when several dialogs are seen, the last one wins.
                    text = dialog.Controls.Find("Message", true).FirstOrDefault()?.Text ?? dialog.Text;
                    answer(dialog);
                }
            };
            timer.Start();
            act();
            // If no dialog appears within 5 seconds, null is returned.
            Pump(() => text != null, 5000);
            timer.Dispose();
            return text;
        }

        public static bool Pump(Func<bool> until, int milliseconds = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until())
            {
                // Pump returns false on timeout instead of throwing, so callers either wrap it in
                // Assert.True or use it only to wait.
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            // Stop runs before the form is disposed, as the start program does when its form
            // closes. Disposing the server last ends its accept thread.
            Form.Stop();
            Form.Dispose();
            Server.Dispose();
        }
    }
}
