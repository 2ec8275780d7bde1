/*
 * Main starts Stubs.BackOffice on a config folder and then runs MainForm. MainForm stacks the
 * order panel at the top, the position panel filling the middle and a status label at the bottom,
 * and links the panels through their events. Asset changes and refresh requests go from the order
 * panel to the position panel, a double-clicked position goes back to the order panel, and
 * subscription and available-amount events are written into the status label.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using O.BizControl.Block;

namespace Example
{
    /// <summary>
    /// The client's part: starts the stand-in back office and hosts the order panel above the position panel,
    /// wired as the client's main window wires them.
    /// </summary>
    public class MainForm : Form
    {
        public readonly BlockInsOrderPanel OrderPanel = new BlockInsOrderPanel { Dock = DockStyle.Top };
        public readonly InsPositionPanel PositionPanel = new InsPositionPanel { Dock = DockStyle.Fill, GridViewName = "Block_Position" };
        public readonly Label Status = new Label { Dock = DockStyle.Bottom, Height = 40 };

        public MainForm()
        {
            Text = "大宗交易";
            Width = 1220;
            Height = 720;
            // WinForms docks controls in reverse z-order, so the Fill panel is added first and
            // takes only the space left by the Top and Bottom controls added after it.
            Controls.Add(PositionPanel);
            Controls.Add(Status);
            Controls.Add(OrderPanel);
            OrderPanel.AssetChanged += PositionPanel.AssetChanged;
            PositionPanel.PositionDoubleClick += OrderPanel.PositionDoubleClick;
            OrderPanel.AvailableNumRefresh += PositionPanel.RefreshData;
            OrderPanel.Subscribe += (s, e) => Status.Text = string.Format("订阅 {0} 市场{1} {2}", e.StockCode, e.MarketNo, e.Formatting);
            OrderPanel.AvailableChanged += (s, e) => Status.Text = string.Join("  ", e.AvailableInfos.Select(x => x.CrileText + " " + x.Value));
            FormClosing += (s, e) => { OrderPanel.Close(); PositionPanel.Close(); };
        }

        [STAThread]
        public static void Main(string[] args)
        {
            // The first command-line argument overrides the default "config" folder beside the
            // executable.
            string config = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            Directory.CreateDirectory(config);
            // Start registers the caches in GContext that the panels' combo boxes read, so it has
            // to run before the form is built.
            Stubs.BackOffice.Start(config);
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
