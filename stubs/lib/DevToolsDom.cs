// Stand-in for WebView2.DevTools.Dom (not served): the DevTools context over the page that the browser
// stand-in has loaded, and its elements, found by XPath (HtmlAgilityPack). A script is run only where it is
// one of the element calls that need no renderer (el => el.click(), el => el.scrollIntoView()); any other
// script fails, as a page would fail to evaluate it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Obsalin;

namespace WebView2.DevTools.Dom
{
    public class EvaluationFailedException : Exception
    {
        public EvaluationFailedException(string message) : base(message) { }
    }

    public class WebView2DevToolsContext
    {
        public WebView2DevToolsContext(AxBrowser browser) => Browser = browser;

        public AxBrowser Browser { get; }

        public Task<HtmlElement[]> XPathAsync(string xpath) => new HtmlElement(this, Browser.Document.DocumentNode).XPathAsync(xpath);

        public async Task<string> GetContentAsync()
        {
            await Browser.WaitLoadedAsync();
            return Browser.Document.DocumentNode.OuterHtml;
        }

        /// <summary>
        /// The body is empty here, so nothing is released, where the library's context detaches
        /// from its DevTools session.
        /// </summary>
        public Task DisposeAsync() => Task.CompletedTask;
    }

    public class HtmlElement
    {
        static readonly Regex ElementCall = new Regex(@"^\s*\(?\s*(\w+)\s*\)?\s*=>\s*\1\s*\.\s*(\w+)\s*\(\s*\)\s*;?\s*$");
        readonly WebView2DevToolsContext context;
        readonly HtmlNode node;

        public HtmlElement(WebView2DevToolsContext context, HtmlNode node)
        {
            this.context = context;
            this.node = node;
        }

        public Task<HtmlElement[]> XPathAsync(string xpath)
        {
            var found = node.SelectNodes(xpath) ?? Enumerable.Empty<HtmlNode>();
            return Task.FromResult(found.Select(n => new HtmlElement(context, n)).ToArray());
        }

        public Task<string> GetInnerTextAsync() => Task.FromResult(WebView2Helper.Text(node));

        public Task<string> GetAttributeAsync(string name) => Task.FromResult(node.Attributes[name] == null ? null : HtmlEntity.DeEntitize(node.Attributes[name].Value));

        public Task TypeAsync(string text)
        {
            // This only sets the value attribute. Unlike the library, no element gets focus and no
            // key events are sent for each character.
            node.SetAttributeValue("value", text);
            return Task.CompletedTask;
        }

        /// <summary>A link opens its address; a submit button sends its form.</summary>
        public Task ClickAsync()
        {
            string href = node.GetAttributeValue("href", null);
            if (node.Name == "a" && href != null) return context.Browser.NavigateToAsync(Resolve(href));
            var form = node.AncestorsAndSelf("form").FirstOrDefault();
            if (form == null || !(node.Name == "button" || node.GetAttributeValue("type", "") == "submit")) return Task.CompletedTask;
            var fields = form.Descendants().Where(n => (n.Name == "input" || n.Name == "textarea" || n.Name == "select") && n.GetAttributeValue("name", "") != "")
                .Select(n => new KeyValuePair<string, string>(n.GetAttributeValue("name", ""), HtmlEntity.DeEntitize(n.GetAttributeValue("value", "")))).ToList();
            string action = Resolve(form.GetAttributeValue("action", context.Browser.Url));
            if (form.GetAttributeValue("method", "get").Equals("post", StringComparison.OrdinalIgnoreCase))
                return context.Browser.LoadAsync(HttpMethod.Post, action, new FormUrlEncodedContent(fields), 30000);
            string query = string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            return context.Browser.NavigateToAsync(action.Split('?')[0] + "?" + query);
        }

        public async Task EvaluateFunctionAsync(string script, params object[] args) => await EvaluateFunctionAsync<object>(script, args);

        public async Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            // Only one-parameter arrow calls such as el => el.click() are run, and args are
            // ignored. A click acts as ClickAsync, scrollIntoView does nothing, and every other
            // script throws. The result is always default, where the library runs the script in
            // the page and returns its value.
            var call = ElementCall.Match(script ?? "");
            if (call.Success && call.Groups[2].Value == "click") await ClickAsync();
            else if (!(call.Success && call.Groups[2].Value == "scrollIntoView"))
                throw new EvaluationFailedException("Evaluation failed: the script could not be run: " + script);
            return default;
        }

        string Resolve(string href) => new Uri(new Uri(context.Browser.Url), href).AbsoluteUri;
    }
}
