// Stand-in for the maker's WebView2 browser (AxBrowser, its config and events, WebView2Helper). WebView2 needs
// Edge on Windows and a renderer is not rebuilt: pages are fetched over HTTP and the view shows the page's
// address and text. AxBrowser.SiteRoots (a setting) points a site's root at a server on this machine: the
// page keeps its site address, the request goes to the local server; other hosts are then not asked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin
{
    public class ObsalinBrowserConfig
    {
        public bool IsDefaultImageDetection { get; set; }
        public string SessionFolder { get; set; }
        public string OpeningUrl { get; set; }
        public bool AutoInitBrowser { get; set; }
        public bool AutoInitDriver { get; set; }
        public bool AutoOpenDevTools { get; set; }
        public bool IsAllowImages { get; set; }
        public bool DeleteFolderBeforeStart { get; set; }
        public bool IsDebug { get; set; }
    }

    public class ObsalinEventArgs : EventArgs
    {
        public ObsalinEventArgs(string url) => Url = url;
        public string Url { get; }
    }

    /// <summary>The browser's view: an address box (Enter opens it) over the text of the loaded page.</summary>
    public class BrowserView : Panel
    {
        readonly TextBox address = new TextBox { Name = "Address", Dock = DockStyle.Top };
        readonly TextBox page = new TextBox { Name = "Page", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White };

        public BrowserView(AxBrowser browser)
        {
            Browser = browser;
            Dock = DockStyle.Fill;
            Controls.Add(page);
            Controls.Add(address);
            address.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter) return;
                e.SuppressKeyPress = true;
                Source = new Uri(address.Text);
            };
        }

        public AxBrowser Browser { get; }

        public Uri Source
        {
            get => Uri.TryCreate(Browser.Url, UriKind.Absolute, out var uri) ? uri : null;
            set => Browser.NavigateToAsync(value.OriginalString);
        }

        public void Reload() => Browser.NavigateToAsync(Browser.Url);

        public void Stop() => Browser.StopLoading();

        internal void Show(string url, string text)
        {
            if (InvokeRequired) { BeginInvoke(new Action(() => Show(url, text))); return; }
            address.Text = url;
            page.Text = text;
        }
    }

    public class AxBrowser
    {
        /// <summary>Site root (scheme://host) -> root of the server on this machine that answers for it.</summary>
        public static readonly Dictionary<string, string> SiteRoots = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        CookieContainer cookies = new CookieContainer();
        HttpClient client;
        CancellationTokenSource loading = new CancellationTokenSource();
        Regex[] filters = new Regex[0];
        readonly HashSet<Uri> origins = new HashSet<Uri>();
        Task<bool> current = Task.FromResult(true);

        static AxBrowser()
        {
            HtmlNode.ElementsFlags.Remove("form");
        }

        public AxBrowser(ObsalinBrowserConfig cfg)
        {
            Cfg = cfg;
            WebView = new BrowserView(this);
            WebView2Helper.Work.AddProfile(cfg.SessionFolder);
        }

        public ObsalinBrowserConfig Cfg { get; }
        public BrowserView WebView { get; }
        public WebView2DevToolsContext Driver { get; private set; }
        public string Url { get; private set; } = "";
        public HtmlAgilityPack.HtmlDocument Document { get; private set; } = new HtmlAgilityPack.HtmlDocument();
        string CookieFile => Path.Combine(Cfg.SessionFolder, "cookies.json");

        public event Action BrowserInitiated;
        public event Action BrowserReady;
        public event Action DriverInitiated;
        public event EventHandler<ObsalinEventArgs> ResponseFiltered;

        /// <summary>Sets the profile up off the UI thread, as the browser's environment starts, then opens the first page.</summary>
        public async Task InitBrowser()
        {
            await Task.Run(() =>
            {
                if (Cfg.DeleteFolderBeforeStart && Directory.Exists(Cfg.SessionFolder)) Directory.Delete(Cfg.SessionFolder, true);
                Directory.CreateDirectory(Cfg.SessionFolder);
                if (File.Exists(CookieFile))
                    foreach (var cookie in JsonConvert.DeserializeObject<List<Cookie>>(File.ReadAllText(CookieFile)))
                    {
                        cookies.Add(cookie);
                        origins.Add(new Uri("http://" + cookie.Domain.TrimStart('.')));
                    }
            });
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
            BrowserInitiated?.Invoke();
            await NavigateAndWaitAsync(Cfg.OpeningUrl, 30000);
            BrowserReady?.Invoke();
        }

        public Task InitDriver(string target)
        {
            Driver = new WebView2DevToolsContext(this);
            DriverInitiated?.Invoke();
            return Task.CompletedTask;
        }

        /// <summary>Requests whose URL matches one of the patterns (* for any text) are not loaded.</summary>
        public void InitFilterUrl(string[] patterns, CoreWebView2WebResourceContext context)
        {
            filters = patterns.Select(p => new Regex("^" + Regex.Escape(p).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase)).ToArray();
        }

        public Task NavigateToAsync(string url) => NavigateAndWaitAsync(url, 30000);

        public Task<bool> NavigateAndWaitAsync(string url, int timeout) => LoadAsync(HttpMethod.Get, url, null, timeout);

        /// <summary>Waits for the page that is loading, if any.</summary>
        public Task WaitLoadedAsync() => current;

        /// <summary>Loads a page, as a link or a form does; false when it was blocked or did not load.</summary>
        public Task<bool> LoadAsync(HttpMethod method, string url, HttpContent content, int timeout) => current = Load(method, url, content, timeout);

        async Task<bool> Load(HttpMethod method, string url, HttpContent content, int timeout)
        {
            StopLoading();
            var cts = loading = new CancellationTokenSource(timeout);
            Url = url;
            WebView.Show(url, "Loading…");
            if (Cfg.IsDebug) App.Debug(method + " " + url, "BROWSER");
            string html;
            bool ok = false;
            if (filters.Any(f => f.IsMatch(url)))
            {
                ResponseFiltered?.Invoke(this, new ObsalinEventArgs(url));
                html = $"<html><body><h1>Blocked</h1><p>{WebUtility.HtmlEncode(url)} is blocked by a filter.</p></body></html>";
            }
            else
            {
                try
                {
                    var request = new HttpRequestMessage(method, ToLocal(url)) { Content = content };
                    origins.Add(new Uri(request.RequestUri.GetLeftPart(UriPartial.Authority)));
                    using (var response = await client.SendAsync(request, cts.Token))
                    {
                        html = await response.Content.ReadAsStringAsync();
                        Url = ToSite(response.RequestMessage.RequestUri.AbsoluteUri, url);
                        ok = response.IsSuccessStatusCode;
                    }
                    Directory.CreateDirectory(Cfg.SessionFolder);
                    File.WriteAllText(CookieFile, JsonConvert.SerializeObject(origins.SelectMany(o => cookies.GetCookies(o).Cast<Cookie>()).ToList()));
                }
                catch (Exception ex)
                {
                    html = $"<html><body><h1>This page can't be reached</h1><p>{WebUtility.HtmlEncode(url)}</p><p>{WebUtility.HtmlEncode(ex.Message)}</p></body></html>";
                }
            }
            if (cts != loading) return false;
            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);
            Document = document;
            WebView.Show(Url, WebView2Helper.Text(document.DocumentNode));
            return ok;
        }

        public void StopLoading() => loading.Cancel();

        /// <summary>Forgets the cookies and deletes the profile's stored data.</summary>
        public void ClearData()
        {
            cookies = new CookieContainer();
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
            if (Directory.Exists(Cfg.SessionFolder))
                foreach (var file in Directory.GetFiles(Cfg.SessionFolder, "*", SearchOption.AllDirectories)) File.Delete(file);
        }

        public void DisposeBrowser()
        {
            StopLoading();
            client?.Dispose();
            WebView.Dispose();
        }

        /// <summary>The local address for a page of a site in SiteRoots. Where SiteRoots is set, no other host is asked.</summary>
        static string ToLocal(string url)
        {
            var uri = new Uri(url);
            if (SiteRoots.TryGetValue(uri.GetLeftPart(UriPartial.Authority), out var local)) return local.TrimEnd('/') + uri.PathAndQuery;
            if (SiteRoots.Count > 0) throw new HttpRequestException($"{uri.Host} is not reachable: only the sites set in SiteRoots are served");
            return url;
        }

        static string ToSite(string answered, string asked)
        {
            string site = new Uri(asked).GetLeftPart(UriPartial.Authority);
            if (!SiteRoots.TryGetValue(site, out var local)) return answered;
            var uri = new Uri(answered);
            return string.Equals(uri.GetLeftPart(UriPartial.Authority), new Uri(local).GetLeftPart(UriPartial.Authority), StringComparison.OrdinalIgnoreCase) ? site + uri.PathAndQuery : answered;
        }
    }

    public static class WebView2Helper
    {
        public static readonly Profiles Work = new Profiles();

        /// <summary>The browser profiles set up on this machine: name -> folder.</summary>
        public class Profiles
        {
            public readonly Dictionary<string, string> ClientProfiles = new Dictionary<string, string>();

            public void AddProfile(string folder) => ClientProfiles[Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar))] = folder;
        }

        /// <summary>The first element the XPath finds, after the page has loaded; null when none or the XPath is bad.</summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string xpath, bool waitLoaded)
        {
            var found = await FindElementsSafe(driver, xpath, waitLoaded);
            return found?.First();
        }

        /// <summary>Every element the XPath finds; null when none, no driver, or the XPath is bad.</summary>
        public static async Task<HtmlElement[]> FindElementsSafe(WebView2DevToolsContext driver, string xpath, bool waitLoaded)
        {
            if (driver == null || string.IsNullOrEmpty(xpath)) return null;
            try
            {
                if (waitLoaded) await driver.Browser.WaitLoadedAsync();
                var found = await driver.XPathAsync(xpath);
                return found.Length > 0 ? found : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Clears the browser's cookies and cache; returns the address to load again.</summary>
        public static Task<string> ClearCache(BrowserView view)
        {
            view.Browser.ClearData();
            return Task.FromResult(view.Browser.Url);
        }

        public static string Text(HtmlNode node)
        {
            node = node.CloneNode(true);
            foreach (var hidden in node.SelectNodes(".//script|.//style") ?? Enumerable.Empty<HtmlNode>()) hidden.Remove();
            foreach (var block in node.SelectNodes(".//p|.//div|.//h1|.//h2|.//h3|.//li|.//tr|.//br|.//form") ?? Enumerable.Empty<HtmlNode>())
                block.ParentNode.InsertAfter(node.OwnerDocument.CreateTextNode("\n"), block);
            var lines = HtmlEntity.DeEntitize(node.InnerText).Split('\n').Select(l => Regex.Replace(l, "\\s+", " ").Trim()).Where(l => l.Length > 0);
            return string.Join(Environment.NewLine, lines);
        }
    }
}
