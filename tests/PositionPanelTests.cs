/*
 * Exercises the position panel of the main form as a user sees it: which rows appear, in what
 * order, with what figures, and how they react to the order panel, a refresh, a failed reload and
 * a double-click. Each test opens a Host and waits through Host.Pump until the panel's grid has
 * data. It then reads the panel's private gcPosition grid by reflection, either as its bound list
 * of InsPositionViewModel or as the DataGridView inside it. Some tests edit the Stubs.BackOffice
 * data first, so the panel loads or reloads with different positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using O.BizControl.Block;
using O.BizControl.GridControls;
using Xunit;

namespace Tests
{
    public class PositionPanelTests
    {
        /// <summary>
        /// Reads a non-public instance field by name; if the field is absent GetField yields null
        /// and GetValue throws, and a value of another type comes back as null through the as cast.
        /// </summary>
        private static T Field<T>(InsPositionPanel panel, string name) where T : class
            => typeof(InsPositionPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel) as T;

        /// <summary>
        /// Falls back to an empty list when the grid has no DataSource or it is not a
        /// List&lt;InsPositionViewModel&gt;, so Codes returns "" rather than throwing before the
        /// data arrives.
        /// </summary>
        private static List<InsPositionViewModel> Rows(Host host)
            => Field<OGridControl>(host.Form.PositionPanel, "gcPosition").DataSource as List<InsPositionViewModel> ?? new List<InsPositionViewModel>();

        private static string Codes(Host host) => string.Join(",", Rows(host).Select(r => r.StockCode));

        /// <summary>
        /// Single() throws unless the grid control holds exactly one DataGridView child.
        /// </summary>
        private static DataGridView Grid(Host host) => Field<OGridControl>(host.Form.PositionPanel, "gcPosition").Controls.OfType<DataGridView>().Single();

        [Fact]
        public void ShowsTheAssetsBlockPositionsSortedWithTheirColumns()
        {
            using (var host = new Host())
            {
                // The row order is part of the expectation; the second argument makes a failed
                // wait show the codes actually loaded.
                Assert.True(Host.Pump(() => Codes(host) == "600000,127001,019666,000001"), Codes(host));
                var rows = Rows(host);
                var stock = rows[0];
                Assert.Equal(100000, stock.CurrentAmount);
                Assert.Equal(9.5, stock.OriginalRealCostPrice, 6);          // (950000 + 0) / 100000
                Assert.Equal(9.45, stock.DilutedCostPrice, 6);             // (950000 - 5000 - 0) / 100000
                Assert.Equal(1020000, stock.PositionValue, 4);              // 10.2 × 100000
                // Floating profit is market value less cost: 1,020,000 − 950,000 = 70,000.
                Assert.Equal(70000, stock.FloatingProfit, 4);
                Assert.Equal(70000 / 950000.0, stock.FloatingProfitRatio, 6);   // over the cost, not the market value
                // 1,020,000 / 20,000,000 = 0.051.
                Assert.Equal(0.051, stock.AssetPositionRatio, 6);           // of the asset's net value 20,000,000
                Assert.Equal("正在进行中", stock.TradeStatusText);
                Assert.Equal("稳健一号", stock.FundName);
                var bond = rows[2];
                // (100.5 + 1.79) × 50,000 = 5,114,500; 1.79 is the accrued interest that
                // ServiceTests also reads for 019666 at the business date.
                Assert.Equal((100.5 + 1.79) * 50000, bond.PositionValue, 2); // net-price bond at its full price

                // the trade-status cell of 正在进行中 is painted in its colour, an empty status is not
                var grid = Grid(host);
                var colours = new Dictionary<int, Color>();
                // The handler is attached after loading, so only the formatting run started by
                // Refresh below is recorded, keyed by row index.
                grid.CellFormatting += (s, e) =>
                {
                    if (grid.Columns[e.ColumnIndex].Name == "TradeStatusText") colours[e.RowIndex] = e.CellStyle.ForeColor;
                };
                grid.Refresh();
                Assert.Equal(Color.Green, colours[0]);
                // Row 3 is 000001, the last of the four, whose status is empty.
                Assert.NotEqual(Color.Green, colours[3]);
            }
        }

        [Fact]
        public void FollowsTheAssetChosenInTheOrderPanel()
        {
            using (var host = new Host())
            {
                Assert.True(Host.Pump(() => Rows(host).Count == 4));
                // Setting the combo value narrows the rows with no pump in between, so these
                // assertions expect the filter to apply at once; asset 12 holds only 5,000 of
                // 600000.
                host.Order<OComboAsset>("cmbAsset").Value = "12";
                Assert.Equal("600000", Codes(host));
                Assert.Equal(5000, Rows(host)[0].CurrentAmount);
                // Choosing fund 2 moves the rows again, now to its single position.
                host.Order<ComboFund>("cmbFund").Value = "2";
                Assert.Equal("000001", Codes(host));
                Assert.Equal(80000, Rows(host)[0].CurrentAmount);
            }
        }

        [Fact]
        public void WithCombinationsOnRowsFollowTheCombination()
        {
            using (var host = new Host(show: false))
            {
                // The stub data is changed before the form is built, because the panel reads
                // whether combinations are enabled while it loads.
                Stubs.BackOffice.Data.CombiEnable = true;
                // Moving asset 11's 000001 position into combination 102 is what puts two assets
                // under that combination below.
                Stubs.BackOffice.Data.Positions.Single(p => p.AssetId == 11 && p.ReportCode == "000001").CombiId = 102;
                host.Form = new Example.MainForm();
                host.Form.Show();
                Assert.True(Host.Pump(() => Rows(host).Count == 3), Codes(host));
                host.Order<OComboAsset>("cmbAsset").Value = "102";
                Assert.Equal("600000,000001", Codes(host));
                // The combination spans assets 12 and 11, so its rows carry different asset
                // numbers.
                Assert.Equal(new[] { 12, 11 }, Rows(host).Select(r => r.AssetNo));
            }
        }

        [Fact]
        public void RefreshReloadsThePositionsFromTheBackOffice()
        {
            using (var host = new Host())
            {
                Assert.True(Host.Pump(() => Rows(host).Count == 4));
                // Only the stub changes here; the grid keeps its old value until the panel
                // reloads.
                Stubs.BackOffice.Data.Positions.Single(p => p.AssetId == 11 && p.ReportCode == "600000").CurrentAmount = 123400;
                host.Form.PositionPanel.RefreshData();
                // Both conditions are awaited because the new amount can be bound before the
                // panel's cursor is reset at the end of the reload.
                Assert.True(Host.Pump(() => Rows(host)[0].CurrentAmount == 123400 && host.Form.PositionPanel.Cursor == Cursors.Default));
                // The expected text is formatted under the same thread culture as the grid's N0
                // column format, so group separators match.
                Assert.Equal(123400.ToString("N0"), Grid(host).Rows[0].Cells["CurrentAmount"].FormattedValue);
            }
        }

        [Fact]
        public void AFailedRefreshShowsTheError()
        {
            using (var host = new Host())
            {
                Assert.True(Host.Pump(() => Rows(host).Count == 4));
                var positions = Stubs.BackOffice.Data.Positions;
                // With no positions the reload fails on its worker thread and reports through the
                // host's dialog list.
                Stubs.BackOffice.Data.Positions = null;
                host.Form.PositionPanel.RefreshData();
                // the reload reports from its own thread; no messages are pumped while the data is gone
                for (int i = 0; i < 500 && host.Dialogs.Count == 0; i++) System.Threading.Thread.Sleep(10);
                // The data is restored before any pumping, so nothing processed afterwards reads
                // the null list.
                Stubs.BackOffice.Data.Positions = positions;
                // A condition that is never true pumps for the whole limit, letting the queued
                // failure handling finish.
                Host.Pump(() => false, 300);
                // Exactly one dialog: the failure is reported once, not once per retry or per
                // message.
                Assert.Single(host.Dialogs);
                Assert.StartsWith("SymbolItems加载出错", host.Dialogs[0]);
                Assert.Equal(Cursors.Default, host.Form.PositionPanel.Cursor);
            }
        }

        [Fact]
        public void DoubleClickingARowPutsItsSecurityInTheOrder()
        {
            using (var host = new Host())
            {
                Assert.True(Host.Pump(() => Rows(host).Count == 4));
                var grid = Grid(host);
                // OnDoubleClick is protected, so it is invoked by reflection to raise DoubleClick
                // without a real OS double-click.
                var onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                Action<Point> doubleClickAt = point =>
                {
                    // The real cursor is moved and awaited until Control.MousePosition reports it,
                    // so any code reading the mouse position at the double-click sees the intended
                    // point.
                    Cursor.Position = grid.PointToScreen(point);
                    Host.Pump(() => Control.MousePosition == grid.PointToScreen(point), 1000);
                    onDoubleClick.Invoke(grid, new object[] { EventArgs.Empty });
                    Host.Pump(() => false, 100);
                };
                var stock = host.Order<ComboStockHorizontal>("cmbStock");

                // The current cell is put on row 2 before the header click, so a handler that used
                // the current row instead of the clicked point would fill the stock and fail the
                // null check.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                // Row index −1 gives the column header's rectangle.
                Rectangle header = grid.GetCellDisplayRectangle(0, -1, false);
                doubleClickAt(new Point(header.X + 5, header.Y + header.Height / 2));
                Assert.Null(stock.SelectedStockCache);                       // on the header: nothing

                Rectangle cell = grid.GetCellDisplayRectangle(0, 2, false);
                doubleClickAt(new Point(cell.X + 5, cell.Y + cell.Height / 2));
                Assert.Equal("019666", stock.SelectedStockCache?.ReportCode);
            }
        }
    }
}
