using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Example;
using O.BizControl.Block;
using O.BizControl.BaseControl;
using O.EquityCommon;
using Xunit;

namespace Tests
{
    /// <summary>The order panel's load, its locks and last choices, its stored settings and its helpers.</summary>
    public class OrderPanelLoadTests
    {
        /// <summary>
        /// Gives a test its own folder up front, so it can write files before the Host starts or
        /// hand the same folder to several Hosts in turn.
        /// </summary>
        private static string NewFolder()
        {
            // The GUID in "N" form is 32 hex digits with no hyphens, which keeps folders from
            // different tests and runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "block-load-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Edits the parameter in the back office's live data, so Data must already exist; this
        /// means a Host has to be started first. First throws if the id is not in the seeded list.
        /// </summary>
        private static void SetSysParam(int id, string value)
            => Stubs.BackOffice.Data.SysParams.First(p => p.ParamId == id).ParamValue = value;

        // the keys of a combo's items, read without selecting them
        private static List<string> Keys(OLabelComboBox box)
            => ((List<KeyValuePair<string, string>>)typeof(OLabelComboBox).GetField("items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).Select(p => p.Key).ToList();

        /// <summary>
        /// Throws if no field has this name, and gives null if the field is not a Control.
        /// </summary>
        private static Control Panel(Host host, string name) => host.Order<Control>(name);

        // The window's first show fills the boxes, shows the rows by the system parameters and raises AvailableChanged.
        [Fact]
        public void LoadFillsTheOrderPanel()
        {
            // Seeds the opponent history before the Host starts, so the load reads it. The file
            // holds one seat and empty contact lists, written as XML by
            // FormHelper.ObjectSerializeXml despite its .bin name.
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "BlockOpponentHistory.bin"), O.Common.Public.FormHelper.ObjectSerializeXml(
                new BlockOpponentRecordEntity { OpponentSeatList = new List<string> { "SEAT-0088" }, ContactList = new List<string>(), OpponetContactList = new List<string>() }));
            // Uses show: false so the handler below can be attached before the first show; with
            // show: true the Host constructor shows the window and the load would run before
            // anyone listens.
            using (var host = new Host(show: false, config: folder))
            {
                int raised = 0;
                // Setting Host.Form means Dispose still closes and disposes this window.
                host.Form = new MainForm();
                host.Form.OrderPanel.AvailableChanged += (s, e) => raised++;
                host.Form.Show();
                // The boxes are only filled while window messages are pumped. Pump gives up after
                // 5000 ms, and the test then fails here.
                Assert.True(Host.Pump(() => host.Order<ComboFund>("cmbFund").ComboBox.Items.Count > 0));

                var fund = host.Order<ComboFund>("cmbFund");
                var asset = host.Order<OComboAsset>("cmbAsset");
                // With no last choices stored, the load picks fund 1 and its first asset; fund 1
                // has two assets.
                Assert.Equal("1", fund.Value);
                Assert.Equal("11", asset.Value);
                Assert.Equal(new[] { "11", "12" }, Keys(asset));
                Assert.True(raised > 0);

                var stock = host.Order<ComboStockHorizontal>("cmbStock");
                // These are the exact limit strings that the load writes into the stock box.
                Assert.Equal("1,2", stock.MarketLimit);
                Assert.Equal("1,3,4,5,24,25,27,56,57,62,82,83,84", stock.StockTypeLimit);
                // Only five directions are offered, in this order.
                Assert.Equal(new[] { "1", "2", "3", "4", "10" }, Keys(host.Order<ComboEntrustDirection>("cmbEntDirection")));

                var seat = host.Order<OLabelComboBox>("txtOpponentSeat");
                // The seeded seat is listed as a choice but not preselected.
                Assert.Equal("", seat.Value);
                Assert.Contains("SEAT-0088", seat.ComboBox.Items.Cast<object>().Select(o => o.ToString()));

                var date = host.Order<OLabelDateTimePicker>("insDate");
                Assert.True(Panel(host, "pnlDate").Visible);
                Assert.Equal(new DateTime(2026, 12, 11), date.MinDate.Date);
                Assert.Equal(new DateTime(2026, 12, 17), date.MaxDate.Date); // 12-14 is a holiday
                Assert.Equal(new DateTime(2026, 12, 11), date.Value.Date);
                Assert.True(Panel(host, "pnlTrader").Visible);
                Assert.True(Panel(host, "pnlInsPrority").Visible);

                // choosing the second fund lists only its assets
                fund.Value = "2";
                // Keys reads the refilled list without selecting anything, so fund 1's assets 11
                // and 12 are gone and only 21 is left.
                Assert.Equal(new[] { "21" }, Keys(asset));
            }
        }

        // The other branch: the date switch and the priority switch off, trader control on hide their rows.
        [Fact]
        public void LoadHidesRowsBySystemParameters()
        {
            // There is no window yet, so the parameters can be changed after the back office
            // starts and before the load reads them.
            using (var host = new Host(show: false))
            {
                // All three parameters change together, so the test shows that the three rows
                // hide, but not which parameter hides which row.
                SetSysParam(310010, "0");
                SetSysParam(310011, "0");
                SetSysParam(310005, "1");
                host.Form = new MainForm();
                host.Form.Show();
                Assert.True(Host.Pump(() => host.Order<ComboFund>("cmbFund").ComboBox.Items.Count > 0));
                Assert.False(Panel(host, "pnlDate").Visible);
                Assert.False(Panel(host, "pnlTrader").Visible);
                Assert.False(Panel(host, "pnlInsPrority").Visible);
            }
        }

        // The locks follow each other; closing the window saves fund, asset and locks, the next load restores them.
        [Fact]
        public void LocksAndLastChoicesComeBack()
        {
            // One folder for three Hosts in turn: what one window saves on closing, the next Host
            // loads.
            string folder = NewFolder();
            using (var host = new Host(config: folder))
            {
                var fund = host.Order<ComboFund>("cmbFund");
                var asset = host.Order<OComboAsset>("cmbAsset");
                // The locks are linked: locking the asset also locks the fund, and unlocking the
                // fund also unlocks the asset.
                asset.IsLocked = true;
                Assert.True(fund.IsLocked);
                fund.IsLocked = false;
                Assert.False(asset.IsLocked);

                // Fund 2 has a single asset, 21, and it is selected at once.
                fund.Value = "2";
                Assert.Equal("21", asset.Value);
                // By the link above, this locks both again, so both locks are saved.
                asset.IsLocked = true;
            }
            // The file is written when Host.Dispose closes the window at the end of the using
            // block.
            Assert.True(File.Exists(Path.Combine(folder, "SingleInsLastRecordEntity.xml")));
            using (var host = new Host(config: folder))
            {
                var fund = host.Order<ComboFund>("cmbFund");
                var asset = host.Order<OComboAsset>("cmbAsset");
                // Each Host constructor calls ResetStoredSettings, so these values come from the
                // file and not from the first window's cached instance.
                Assert.Equal("2", fund.Value);
                Assert.Equal("21", asset.Value);
                Assert.True(fund.IsLocked);
                Assert.True(asset.IsLocked);

                // a non-first asset comes back too
                fund.IsLocked = false;
                // Unlocking the fund first also releases the asset, so both locks are stored as
                // off.
                fund.Value = "1";
                asset.Value = "12";
            }
            using (var host = new Host(config: folder))
            {
                // Asset 12 is second in fund 1's list, so this shows that the stored asset is
                // restored and not just the first one.
                Assert.Equal("1", host.Order<ComboFund>("cmbFund").Value);
                Assert.Equal("12", host.Order<OComboAsset>("cmbAsset").Value);
                Assert.False(host.Order<ComboFund>("cmbFund").IsLocked);
                Assert.False(host.Order<OComboAsset>("cmbAsset").IsLocked);
            }
        }

        // The three stored settings round-trip through the config folder and fall back when missing or unreadable.
        [Fact]
        public void StoredSettingsSaveLoadAndFallBack()
        {
            // No window is needed here; the Host still gives a fresh, empty config folder and a
            // running back office.
            using (var host = new Host(show: false))
            {
                // missing files: defaults
                Assert.Equal("0", InsParam.Intance.RoundMode);
                Assert.Equal("0", InsParam.Intance.RiskFocus);
                // The last-record defaults are empty strings and false locks; the opponent lists
                // start empty, not null.
                Assert.Equal("", SingleInsLastRecordEntity.Instance.LastFund);
                Assert.Equal("", SingleInsLastRecordEntity.Instance.LastAsset);
                Assert.False(SingleInsLastRecordEntity.Instance.IsFundLock);
                Assert.Empty(BlockOpponentRecordEntity.Instance.OpponentSeatList);
                Assert.Empty(BlockOpponentRecordEntity.Instance.ContactList);

                InsParam.Intance.RoundMode = "1";
                InsParam.Intance.NeedConfirm = "1";
                InsParam.Intance.NextFocus = "2";
                // Each entity writes its own file in the Host's config folder. Nothing is re-read
                // until the reset below drops the cached instances.
                InsParam.Intance.Save();
                SingleInsLastRecordEntity.Instance.LastFund = "2";
                SingleInsLastRecordEntity.Instance.LastAsset = "21";
                SingleInsLastRecordEntity.Instance.IsAssetLock = true;
                SingleInsLastRecordEntity.Instance.Save();
                BlockOpponentRecordEntity.Instance.OpponentSeatList.Add("S1");
                BlockOpponentRecordEntity.Instance.ContactList.Add("C1");
                BlockOpponentRecordEntity.Instance.Save();

                // After the reset, the next Intance or Instance access loads from the files just
                // written.
                Host.ResetStoredSettings();
                Assert.Equal("1", InsParam.Intance.RoundMode);
                Assert.Equal("1", InsParam.Intance.NeedConfirm);
                Assert.Equal("2", InsParam.Intance.NextFocus);
                Assert.Equal("2", SingleInsLastRecordEntity.Instance.LastFund);
                Assert.Equal("21", SingleInsLastRecordEntity.Instance.LastAsset);
                Assert.True(SingleInsLastRecordEntity.Instance.IsAssetLock);
                Assert.Equal(new[] { "S1" }, BlockOpponentRecordEntity.Instance.OpponentSeatList);
                Assert.Equal(new[] { "C1" }, BlockOpponentRecordEntity.Instance.ContactList);

                // unreadable files: defaults again
                foreach (var name in new[] { "InsParam.xml", "SingleInsLastRecordEntity.xml", "BlockOpponentHistory.bin" })
                    File.WriteAllText(Path.Combine(host.Config, name), "<not xml");
                // Every file now holds the same unparseable text, so each entity is expected to
                // fall back to its defaults rather than throw.
                Host.ResetStoredSettings();
                Assert.Equal("0", InsParam.Intance.RoundMode);
                Assert.Equal("0", InsParam.Intance.NeedConfirm);
                Assert.Equal("", SingleInsLastRecordEntity.Instance.LastFund);
                Assert.False(SingleInsLastRecordEntity.Instance.IsAssetLock);
                Assert.Empty(BlockOpponentRecordEntity.Instance.OpponentSeatList);

                // SysParam reads the company parameters on every access
                Assert.Equal("1", SysParam.Company_Param_310000);
                Assert.Equal("0", SysParam.Company_Param_310005);
                Assert.Equal("1", SysParam.Company_Param_310006);
                SetSysParam(310005, "1");
                // The new value shows without any reset: unlike the three stored settings above,
                // SysParam keeps no cached copy.
                Assert.Equal("1", SysParam.Company_Param_310005);
            }
        }

        // Priority names, buy/sell directions and the real price by balance mode.
        [Fact]
        public void HelpersNameDirectionAndPrice()
        {
            Assert.Equal("严重", BlockInsCommon.GetInsPriorityName(2));
            Assert.Equal("重要", BlockInsCommon.GetInsPriorityName(1));
            Assert.Equal("普通", BlockInsCommon.GetInsPriorityName(0));
            // Any priority other than 0, 1 or 2 gets an empty name.
            Assert.Equal("", BlockInsCommon.GetInsPriorityName(7));

            Assert.True(BlockCommonFunc.IsBuyDirection("Bid"));
            Assert.True(BlockCommonFunc.IsBuyDirection("BidCover"));
            Assert.False(BlockCommonFunc.IsBuyDirection("Offer"));
            // A null direction is not a buy, and it does not throw.
            Assert.False(BlockCommonFunc.IsBuyDirection(null));
            Assert.True(BlockCommonFunc.IsSellDirection("Offer"));
            Assert.True(BlockCommonFunc.IsSellDirection("OfferCover"));
            Assert.False(BlockCommonFunc.IsSellDirection("Bid"));

            // GetRealPrice reads quotes, so it needs the back office running; the name and
            // direction helpers above do not.
            using (new Host(show: false))
            {
                InsBusinessEntity Mode(string mode) => new InsBusinessEntity { BalanceCalcMode = mode };
                // Price 0 with no business entity falls back to the quote, 10.2 for 600000. A
                // stock with no quote gives 0.
                Assert.Equal(10.2, BlockCommonFunc.GetRealPrice(0, null, 1, "600000"), 6);
                Assert.Equal(0, BlockCommonFunc.GetRealPrice(0, null, 1, "900901"), 6); // no quote
                Assert.Equal(9.5, BlockCommonFunc.GetRealPrice(9.5, null, 1, "600000"), 6);
                // The balance mode picks the result, each with 1 as the third argument: mode "1"
                // gives 0, and mode "2" gives a fixed 100 whatever the price.
                Assert.Equal(0, BlockCommonFunc.GetRealPrice(9.5, Mode("1"), 1, "600000"), 6);
                Assert.Equal(100, BlockCommonFunc.GetRealPrice(9.5, Mode("2"), 1, "600000"), 6);
                // Mode "3" on the net-price bond 019666 adds the accrued interest, 1.79, to the
                // price given, or to the quote 100.5 when the price is 0.
                Assert.Equal(99.5 + 1.79, BlockCommonFunc.GetRealPrice(99.5, Mode("3"), 1, "019666"), 6);
                Assert.Equal(100.5 + 1.79, BlockCommonFunc.GetRealPrice(0, Mode("3"), 1, "019666"), 6);
                // With mode "3", bond 127001 and 2 as the third argument, nothing is added. Mode
                // "0" also returns the price unchanged.
                Assert.Equal(115.0, BlockCommonFunc.GetRealPrice(115.0, Mode("3"), 2, "127001"), 6); // not net-price
                Assert.Equal(9.5, BlockCommonFunc.GetRealPrice(9.5, Mode("0"), 1, "600000"), 6);
            }
        }
    }
}
