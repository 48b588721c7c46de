// Stand-in for the maker's shared library, which cannot be had: the account, the base form, the app-wide
// settings and code table, the texts (CT), the helpers and the data types that the tool reads and writes.
// Module1.SERT returns its text unchanged: the tool's hidden strings stay as they are.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Serenity.Services;
using Sunny.UI;

public static class Module1
{
    public static string SERT(string text, int key) => text;
}

namespace Obsalin.Shared
{
    public static class ConstDefaultTag
    {
        public const string TAG_ERROR = "ERROR";
    }
}

namespace Obsalin.Shared.Extension
{
    public static class TreeviewHelper
    {
        /// <summary>Every node below the given ones, depth first.</summary>
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Descendants(node.Nodes)) yield return child;
            }
        }
    }
}

namespace Obsalin.Library
{
    public class OlxUserData
    {
    }
}

namespace Obsalin
{
    public class Account
    {
        public string Code { get; set; }
        public string Id { get; set; }
    }

    /// <summary>The base of the maker's tool forms.</summary>
    public class FrmWithCallBack : UIForm
    {
    }

    public static class App
    {
        /// <summary>Folder of saved sessions and browser profiles; ends with a separator.</summary>
        public static string PathSessions = Path.Combine(Path.GetTempPath(), "obsalin", "sessions") + Path.DirectorySeparatorChar;
        /// <summary>Folder that exports are written to.</summary>
        public static string PathExports = Path.Combine(Path.GetTempPath(), "obsalin", "exports");
        public static readonly List<Form> TranslateForms = new List<Form>();
        public static readonly List<string> ListOfPhoneFormat = new List<string> { "{0}8xx", "{62}8xx", "{+62}8xx" };
        static readonly Dictionary<int, Dictionary<string, string>> Codes = new Dictionary<int, Dictionary<string, string>>();

        public static void Debug(string message, string tag)
        {
            Console.Error.WriteLine($"[{tag}] {message}");
        }

        /// <summary>Registers one code (a selector, a URL part) of a tool under its key.</summary>
        public static void IsiListKode(int toolId, int codeId, string key, string value)
        {
            lock (Codes)
            {
                if (!Codes.TryGetValue(toolId, out var codes)) Codes[toolId] = codes = new Dictionary<string, string>();
                codes[key] = value;
            }
        }

        /// <summary>The tool's code under the key: a registered one, else the one in the extractor codes that
        /// the tool service holds for the tool ("key=value" lines under each code's name line); "" when none.</summary>
        public static string ProsesCode(int toolId, string key)
        {
            lock (Codes)
                if (Codes.TryGetValue(toolId, out var codes) && codes.TryGetValue(key, out var value)) return value;
            var api = Template.GetListCodeAsyncExtractor(new ViaToolService(), toolId, 0).Result;
            foreach (var code in api.Data)
                foreach (var pair in CodePairs(code.Code))
                    if (pair.Key == key) return pair.Value;
            return "";
        }

        /// <summary>The "key=value" lines of an extractor code, its first line (the name) left out.</summary>
        public static IEnumerable<KeyValuePair<string, string>> CodePairs(string code)
        {
            foreach (var line in (code ?? "").Split('\n').Skip(1))
            {
                int at = line.IndexOf('=');
                if (at > 0) yield return new KeyValuePair<string, string>(line.Substring(0, at), line.Substring(at + 1).TrimEnd('\r'));
            }
        }
    }

    /// <summary>The tool texts.</summary>
    public class CT
    {
        public static class Values
        {
            public const string Done = "Done";
        }

        public static class Keys
        {
            public static readonly string EnterKey = Environment.NewLine;
        }

        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Starting { get; set; } = "Starting";
        public string Continue { get; set; } = "Continue";
        public string StopByUser { get; set; } = "Stopped by the user";
        public string ReadyToStart { get; set; } = "Ready to start";
        public string SessionNotCompleted { get; set; } = "The last session of {0} did not finish. Continue it?";
        public string LimitResults { get; set; } = "Limit results";
        public string SelectListBeforeStart { get; set; } = "Select a list to save to before you start";
        public string PleaseLogin { get; set; } = "Please log in first";
        public string NoResultStop { get; set; } = "No results, stopped";
        public string Successfully { get; set; } = "Done successfully";
        public string Finished { get; set; } = "Finished";
        public string Options { get; set; } = "Options";
        public string OtherOptions { get; set; } = "Other options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only companies with a phone";
        public string Interval { get; set; } = "Interval";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (one pattern a line, * for any text)";
        public string ResetDefault { get; set; } = "Reset";
        public string PhoneInitial { get; set; } = "Kept: phones with these initials";
        public string Category { get; set; } = "Category";
        public string Data { get; set; } = "Data";
        public string SaveToList { get; set; } = "Save to list";
        public string Process { get; set; } = "Process";
        public string Result { get; set; } = "Result";
        public string Logs { get; set; } = "Logs";
        public string ExportToExcel { get; set; } = "Export";
        public string Actions { get; set; } = "Actions";
        public string ClearCache { get; set; } = "Clear cache";
        public string Test { get; set; } = "Test";
        public string IsDebug { get; set; } = "Debug";
        public string IsLoadImages { get; set; } = "Load images";
    }

    public static class StringHelper
    {
        public static bool IsNumber(string text) => !string.IsNullOrEmpty(text) && text.All(char.IsDigit);

        /// <summary>The text between the first start mark and the end mark after it; "" when either is missing.</summary>
        public static string GetBetween(string text, string start, string end)
        {
            if (string.IsNullOrEmpty(text)) return "";
            int from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        public static string[] Split(this string text, string separator, StringSplitOptions options) => text.Split(new[] { separator }, options);
    }

    public class RandomGenerator
    {
        static readonly Random Random = new Random();

        /// <summary>A whole number from min to max, both included.</summary>
        public int RandomNumber(int min, int max)
        {
            lock (Random) return max <= min ? min : Random.Next(min, max + 1);
        }
    }

    public class Lead
    {
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Url { get; set; }
    }

    public class LeadTarget
    {
        public LeadTarget(string extId, string name, string url, string toolCode, string keyword)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            Keyword = keyword;
        }

        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Keyword { get; set; }
    }

    public class Log
    {
        public Log(string message, string tag)
        {
            Time = DateTime.Now;
            Message = message;
            Tag = tag;
        }

        public DateTime Time { get; set; }
        public string Tag { get; set; }
        public string Message { get; set; }
    }
}
