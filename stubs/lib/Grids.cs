// Stand-in for the maker's log and result grids (AxLog, AxScrape): a DataGridView over a list that the tool
// fills; the grid follows the list whenever the tool marks a change (AdaPerubahan).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Obsalin
{
    public class AxGrid<T> : UserControl
    {
        protected readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        readonly Timer refresh = new Timer { Interval = 500 };

        public List<T> Datas { get; set; } = new List<T>();
        public bool AdaPerubahan { get; set; }

        public AxGrid()
        {
            Dock = DockStyle.Fill;
            Controls.Add(Grid);
            refresh.Tick += (s, e) =>
            {
                if (!AdaPerubahan) return;
                AdaPerubahan = false;
                lock (Datas) Grid.DataSource = Datas.ToList();
            };
            refresh.Start();
        }

        public void AddData(T item)
        {
            lock (Datas) Datas.Add(item);
            AdaPerubahan = true;
        }

        public void ClearData()
        {
            lock (Datas) Datas.Clear();
            AdaPerubahan = true;
        }

        public void Stop() => refresh.Stop();
    }

    public class AxLog : AxGrid<Log>
    {
    }

    public class AxScrape : AxGrid<Lead>
    {
        /// <summary>Raised with a result's URL when its row is double-clicked.</summary>
        public event EventHandler<string> OpenUrl;

        public AxScrape()
        {
            Grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && Grid.Rows[e.RowIndex].DataBoundItem is Lead lead) OpenUrl?.Invoke(this, lead.Url);
            };
        }

        /// <summary>Writes the results, one row a lead, to a CSV file in App.PathExports and returns its path.
        /// The stand-in writes CSV, which every spreadsheet opens, whatever format name it is handed.</summary>
        public string ExportData(string format)
        {
            Directory.CreateDirectory(App.PathExports);
            string path = Path.Combine(App.PathExports, $"results-{DateTime.Now:yyyyMMdd-HHmmss}.csv");
            var csv = new StringBuilder("Name,Phone,Address,City,Url,ExtId\r\n");
            lock (Datas)
                foreach (var lead in Datas)
                    csv.Append(string.Join(",", new[] { lead.Name, lead.Phone, lead.Address, lead.City, lead.Url, lead.ExtId }.Select(Cell))).Append("\r\n");
            File.WriteAllText(path, csv.ToString(), new UTF8Encoding(true));
            Sunny.UI.UIMessageTip.ShowOk(path);
            return path;
        }

        static string Cell(string value) => "\"" + (value ?? "").Replace("\"", "\"\"") + "\"";
    }
}
