// Stand-in for the maker's local tool service and its client (Template, ViaToolService, RsApi): a small store
// on this machine, its data in JSON files in ViaToolService.DataFolder. It stands for the service at the
// tool's port, so the port is not used to reach it.
//   lists.json            the user's lists, each with its sub-lists: [{"Id":1,"Name":"..","Subs":[{"Id":11,"Name":".."}]}]
//   extractors-<tool>.json the tool's extractor codes: [{"Id":75,"Code":"Login\nkey=value\n..."}]
//   leads.json            the leads saved to each sub-list: {"11":[{lead}, ...]}
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Obsalin;

namespace Serenity.Services
{
    public class RsApi<T> where T : new()
    {
        /// <summary>The answer's number; 0 until the service has answered.</summary>
        public int Id { get; set; }
        public T Data { get; set; } = new T();
    }

    public class List
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<List> Subs { get; set; } = new List<List>();
    }

    public class ExtractorCode
    {
        public int Id { get; set; }
        public string Code { get; set; }
    }

    public class SaveResult
    {
        public int Insert { get; set; }
        public int Update { get; set; }
        public int Ignored { get; set; }
    }

    public class ViaToolService
    {
        public static string DataFolder = Path.Combine(Path.GetTempPath(), "obsalin", "toolservice");
        static int answers;
        static readonly object Store = new object();

        public T Read<T>(string file) where T : new()
        {
            string path = Path.Combine(DataFolder, file);
            lock (Store)
                return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) ?? new T() : new T();
        }

        public void Write<T>(string file, T data)
        {
            Directory.CreateDirectory(DataFolder);
            lock (Store) File.WriteAllText(Path.Combine(DataFolder, file), JsonConvert.SerializeObject(data, Formatting.Indented));
        }

        public RsApi<T> Answer<T>(T data) where T : new() => new RsApi<T> { Id = Interlocked.Increment(ref answers), Data = data };
    }

    public static class Template
    {
        public static Task<RsApi<List<List>>> GetListAsync(ViaToolService service, int toolId, int port)
        {
            return Task.FromResult(service.Answer(service.Read<List<List>>("lists.json")));
        }

        public static Task<RsApi<List<ExtractorCode>>> GetListCodeAsyncExtractor(ViaToolService service, int toolId, int port)
        {
            return Task.FromResult(service.Answer(service.Read<List<ExtractorCode>>($"extractors-{toolId}.json")));
        }

        /// <summary>Saves each lead to each list: it is inserted where it is new (by ExtId, else URL), updated where it
        /// changed, else ignored. Each lead counts once: inserted if it went in anywhere, else updated, else ignored.</summary>
        public static Task<RsApi<SaveResult>> SaveLeadsAsync(ViaToolService service, int toolId, List<string> listIds, List<Lead> leads, int port)
        {
            var result = new SaveResult();
            var saved = service.Read<Dictionary<string, List<Lead>>>("leads.json");
            foreach (var lead in leads)
            {
                bool inserted = false, updated = false;
                foreach (string listId in listIds)
                {
                    if (!saved.TryGetValue(listId, out var list)) saved[listId] = list = new List<Lead>();
                    var old = list.FirstOrDefault(l => string.IsNullOrEmpty(lead.ExtId) ? l.Url == lead.Url : l.ExtId == lead.ExtId);
                    if (old == null)
                    {
                        list.Add(lead);
                        inserted = true;
                    }
                    else if (JsonConvert.SerializeObject(old) != JsonConvert.SerializeObject(lead))
                    {
                        list[list.IndexOf(old)] = lead;
                        updated = true;
                    }
                }
                if (inserted) result.Insert++;
                else if (updated) result.Update++;
                else result.Ignored++;
            }
            service.Write("leads.json", saved);
            return Task.FromResult(service.Answer(result));
        }
    }
}
