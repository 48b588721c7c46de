// The start: does the host program's part and nothing more. Reads its settings, builds the account and the
// menu stand-in, creates the tool form, calls Start() and runs it.
// Usage: Start.exe [settings-file] [key=value ...]; keys:
//   account.code, account.id   the user's account
//   toolservice                folder of the tool service's JSON data
//   sessions, exports          folders of saved sessions and of exports
//   site                       <site root>=<local server root>, e.g. https://www.example.com=http://localhost:8080
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Serenity.Services;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var lines = args.Where(a => a.Contains("=")).ToList();
            if (args.Length > 0 && File.Exists(args[0])) lines.InsertRange(0, File.ReadAllLines(args[0]));
            var settings = lines.Where(l => l.Contains("=") && !l.TrimStart().StartsWith("#"))
                .Select(l => l.Split(new[] { '=' }, 2)).GroupBy(p => p[0].Trim()).ToDictionary(g => g.Key, g => g.Last()[1].Trim());
            string Setting(string key, string fallback) => settings.TryGetValue(key, out var value) ? value : fallback;

            ViaToolService.DataFolder = Path.GetFullPath(Setting("toolservice", ViaToolService.DataFolder));
            App.PathSessions = Path.GetFullPath(Setting("sessions", App.PathSessions)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            App.PathExports = Path.GetFullPath(Setting("exports", App.PathExports));
            foreach (var site in settings.Where(s => s.Key == "site").Select(s => s.Value.Split(new[] { '=' }, 2)))
                AxBrowser.SiteRoots[site[0].Trim()] = site[1].Trim();

            Application.EnableVisualStyles();
            var account = new Account { Code = Setting("account.code", "demo"), Id = Setting("account.id", "1") };
            var form = new FrmIndotradingCom(account, new HostMenu());
            form.FormClosed += (s, e) => form.Stop();
            form.Start();
            Application.Run(form);
        }
    }
}
