// Stand-in for the client's framework (O.BizControl.Spot): the shortcut-key settings of an order panel, kept in ShortCutKey.xml in the config folder.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using O.Common.GlobalContext;

namespace O.BizControl.Spot
{
    public class OShortCutKeySet : UserControl
    {
        static readonly string[][] Defaults = { new[] { "下单", "F2" }, new[] { "重置", "F3" }, new[] { "设置", "F12" } };
        string menuPanelName = "";

        public OShortCutKeySet()
        {
            Grid.Columns.Add("Function", "功能");
            Grid.Columns.Add("Key", "快捷键");
            Grid.Columns[0].ReadOnly = true;
            Controls.Add(Grid);
            LoadKeys(null);
        }

        // Rows: function name, key text (editable).
        public DataGridView Grid { get; } = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        // The keys are kept per panel name; setting it loads that panel's saved keys.
        public string MenuPanelName
        {
            get => menuPanelName;
            set { menuPanelName = value ?? ""; LoadKeys(Panel(Read())); }
        }

        static string FilePath()
        {
            try { return Path.Combine(GContext.Get<IAppPath>().ConfigPath, "ShortCutKey.xml"); }
            catch (InvalidOperationException) { return null; }  // no config folder (designer)
        }

        static XDocument Read()
        {
            string path = FilePath();
            try { if (path != null && File.Exists(path)) return XDocument.Load(path); }
            catch (Exception) { }  // unreadable file: defaults
            return new XDocument(new XElement("ShortCutKeys"));
        }

        XElement Panel(XDocument doc) => doc.Root.Elements("Panel").FirstOrDefault(p => (string)p.Attribute("Name") == menuPanelName);

        void LoadKeys(XElement panel)
        {
            Grid.Rows.Clear();
            foreach (var d in Defaults)
            {
                var saved = panel?.Elements("Key").FirstOrDefault(k => (string)k.Attribute("Function") == d[0]);
                Grid.Rows.Add(d[0], saved != null ? (string)saved.Attribute("Value") : d[1]);
            }
        }

        // Saves the grid's keys for this panel.
        public void UpDateShortCutKey()
        {
            Grid.EndEdit();
            string path = FilePath();
            if (path == null) return;
            var doc = Read();
            Panel(doc)?.Remove();
            doc.Root.Add(new XElement("Panel", new XAttribute("Name", menuPanelName),
                Grid.Rows.Cast<DataGridViewRow>().Select(r => new XElement("Key",
                    new XAttribute("Function", r.Cells[0].Value), new XAttribute("Value", r.Cells[1].Value ?? "")))));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            doc.Save(path);
        }
    }
}
