/*
 * Drives the order panel in a shown MainForm as a user would: it sets control values, calls the
 * panel's private Leave handlers, clicks buttons and calls the public quote and position handlers.
 * It then checks the dialogs, the instructions placed with the back office, the files written and
 * the events raised. Every dialog text is recorded through Host's answer hook, and Host.Answer
 * decides per text whether it is confirmed. Expected messages are read from the panel assembly's
 * resources, not typed into the test. An order finishes in the background, so PlaceOrder pumps
 * until the order button is enabled again before Placed is read under its lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.BizControl.Block;
using O.BizControl.Spot;
using O.Common.GlobalContext;
using O.EquityCommon;
using Xunit;

namespace Tests
{
    /// <summary>The order panel in the example's window, driven through its controls and handlers.</summary>
    public class OrderPanelTests
    {
        /// <summary>
        /// ResourceManager.GetString uses the current UI culture and gives null for an unknown
        /// name, so a wrong name makes the assertion compare against null.
        /// </summary>
        static string R(string name) =>
            new ResourceManager("O.BizControl.Block.Properties.Resources", typeof(BlockInsOrderPanel).Assembly).GetString(name);

        // Types the code into the stock box and leaves it.
        static void Stock(Host host, string code)
        {
            // Setting Text does not raise Leave, so the handler is called directly; that handler
            // is what refuses or accepts the stock and raises Subscribe.
            host.Order<ComboStockHorizontal>("cmbStock").ComboBox.Text = code;
            host.Call("cmbStock_Leave", null, EventArgs.Empty);
        }

        /// <summary>
        /// Setting Value alone is enough to run the panel's direction logic, as the direction tests
        /// show; no Leave call is needed.
        /// </summary>
        static void Direction(Host host, string direction) => host.Order<ComboEntrustDirection>("cmbEntDirection").Value = direction;

        static void Price(Host host, decimal price)
        {
            host.Order<OLabelNumericUpDown>("lblnudInsPrice").Value = price;
            // The Leave handler recomputes the fields that depend on the price, such as the
            // balance.
            host.Call("lblnudInsPrice_Leave", null, EventArgs.Empty);
        }

        static void Amount(Host host, decimal amount)
        {
            host.Order<OLabelNumericUpDown>("lblnudInsAmount").Value = amount;
            // The Leave handler adjusts the amount (2500 becomes 3000 in the net-price test) and
            // recomputes the balance.
            host.Call("lblnudInsAmount_Leave", null, EventArgs.Empty);
        }

        // Chooses a trader, clicks 下单 and pumps until the background order has come back to the window.
        static void PlaceOrder(Host host)
        {
            // Every order in these tests uses trader "1002".
            host.Order<ComboTrader>("cmbTrader").Value = "1002";
            var button = host.Order<OFlatButtonH30>("btnOrder");
            button.PerformClick();
            // Waits up to 10 s; if the button never comes back, the test fails here.
            Assert.True(Host.Pump(() => button.Enabled, 10000));
        }

        static decimal Value(Host host, string field) => host.Order<OLabelNumericUpDown>(field).Value;

        /// <summary>
        /// Copies the list under the same lock the back office list is guarded by, so assertions
        /// never read it while an order may still be added.
        /// </summary>
        static List<Stubs.PlacedInstruction> Placed() { lock (Stubs.BackOffice.Placed) return Stubs.BackOffice.Placed.ToList(); }

        [Fact]
        public void PriceCheckComesBackAfterLeavingBondToStock()
        {
            using (var host = new Host())
            {
                // Direction 10 disables the price box; switching to 3 must bring the price check
                // back, and no price is ever entered.
                Stock(host, "127001");
                Direction(host, "10");
                Direction(host, "3");
                Amount(host, 100);
                host.Order<ComboTrader>("cmbTrader").Value = "1002";
                // The test asserts right after the click with no pumping, so this refusal is shown
                // before any background work starts.
                host.Order<OFlatButtonH30>("btnOrder").PerformClick();
                Assert.Equal(R("SotckTypeErrorMessage"), host.Dialogs.Last());
                Assert.Empty(Placed());
            }
        }

        [Fact]
        public void ChoosingAStockRefusesConvertiblesAndUnsupportedTypesAndSubscribesAGoodOne()
        {
            using (var host = new Host())
            {
                // Subscribe fires only for an accepted stock; every call is kept so the count can
                // be checked.
                var subscribed = new List<SubscribeEventArgs>();
                host.Form.OrderPanel.Subscribe += (s, e) => subscribed.Add(e);
                var stock = host.Order<ComboStockHorizontal>("cmbStock");

                // A refused code gets its own message, and StockCode is cleared back to "".
                Stock(host, "110059");
                Assert.Equal(R("KZZError"), host.Dialogs.Last());
                Assert.Equal("", stock.StockCode);

                Stock(host, "510300");
                Assert.Equal(R("RangeError"), host.Dialogs.Last());
                Assert.Equal("", stock.StockCode);
                Assert.Empty(subscribed);

                // 600000 is accepted and subscribed exactly once, with market 1 and a two-decimal
                // price format.
                Stock(host, "600000");
                var e1 = Assert.Single(subscribed);
                Assert.Equal(("600000", 1, "######0.00"), (e1.StockCode, e1.MarketNo, e1.Formatting));
                Assert.Equal(new[] { "大宗买入", "大宗卖出" }, host.Order<ComboEntrustDirection>("cmbEntDirection").ComboBox.Items.Cast<object>().Select(o => o.ToString()).ToArray());
                // Only the two refusals showed dialogs; the accepted stock showed none.
                Assert.Equal(2, host.Dialogs.Count);
            }
        }

        [Fact]
        public void ChoosingADirectionSetsTheFieldsAndRaisesTheAvailability()
        {
            using (var host = new Host())
            {
                var shown = new List<string>();
                // Each availability event is flattened to "text value" pairs, so Last() is the
                // most recent one shown.
                host.Form.OrderPanel.AvailableChanged += (s, e) => shown.Add(string.Join(" ", e.AvailableInfos.Select(x => x.CrileText + " " + x.Value)));

                Stock(host, "127001");
                Direction(host, "10");
                Assert.False(host.Order<OLabelNumericUpDown>("lblnudInsPrice").Enabled);
                Assert.False(host.Order<OLabelNumericUpDown>("lblnudInsBanlance").Enabled);
                // For 127001 with direction 10, price and balance are disabled and the available
                // figure is the 3000 held.
                Assert.Equal("可用 3000", shown.Last());

                Stock(host, "600000");
                Direction(host, "2");
                Assert.True(host.Order<OLabelNumericUpDown>("lblnudInsPrice").Enabled);
                // Selling shows the sellable quantity in units of 万.
                Assert.Equal("可卖 10.00万", shown.Last());

                Direction(host, "1");
                Price(host, 10m);
                // The buyable figure is raised again after the price is entered, so it depends on
                // the price.
                Assert.Equal("可买 50.00万", shown.Last());
            }
        }

        [Fact]
        public void NetPriceBondBalanceAddsTheAccruedInterestAndTheAmountIsRounded()
        {
            using (var host = new Host())
            {
                Stock(host, "019666");
                Direction(host, "3");
                Price(host, 100.5m);
                // The amount 2500 becomes 3000 when the box is left.
                Amount(host, 2500m);
                Assert.Equal(3000m, Value(host, "lblnudInsAmount"));
                // The balance uses the real price with accrued interest: 3000 × (100.5 + 1.79) =
                // 3000 × 102.29 = 306,870.
                Assert.Equal(3000m * (100.5m + 1.79m), Math.Round(Value(host, "lblnudInsBanlance"), 2));
            }
        }

        [Fact]
        public void OrderGoesFromTheButtonToTheResultListAndResetsThePanel()
        {
            using (var host = new Host())
            {
                int refreshed = 0;
                // Raised once per completed order.
                host.Form.OrderPanel.AvailableNumRefresh += () => refreshed++;
                Stock(host, "600000");
                Direction(host, "1");
                Price(host, 10.5m);
                Amount(host, 300000m);
                // The typed seat is later written to the opponent history.
                host.Order<OLabelComboBox>("txtOpponentSeat").Value = "SEAT-9";
                PlaceOrder(host);

                var placed = Assert.Single(Placed());
                Assert.Equal((1, 11, "600000", 1, 300000d, 10.5), (placed.FundId, placed.AssetId, placed.ReportCode, placed.EntrustDirection, placed.InsAmount, placed.InsPrice));
                // The first dialog is the confirmation. It shows the amount 300,000 × 10.5 =
                // 3,150,000.00.
                Assert.StartsWith(R("OrderMessage"), host.Dialogs[0]);
                Assert.Contains("金额：3,150,000.00", host.Dialogs[0]);
                Assert.StartsWith("指令下达结果", host.Dialogs.Last());
                // Columns follow ResultForm.Show: id, fund, asset, code, direction name, price,
                // quantity (Value), amount (Amount, two decimals), error number and text.
                // Splitting on '\n' and trimming '\r' handle either line ending.
                Assert.Equal(placed.InsId + "\t1\t11\t600000\t大宗买入\t10.5\t300000\t3150000.00\t0\t指令下达成功。", host.Dialogs.Last().Split('\n')[2].TrimEnd('\r'));
                Assert.Equal(1, refreshed);
                // After a successful order the panel is reset: the stock is cleared and the amount
                // is 0.
                Assert.Equal("", host.Order<ComboStockHorizontal>("cmbStock").StockCode);
                Assert.Equal(0m, Value(host, "lblnudInsAmount"));
                string history = Path.Combine(host.Config, "BlockOpponentHistory.bin");
                // The history file may not have been written yet when the order returns, so the
                // test pumps until it holds the seat.
                Assert.True(Host.Pump(() => File.Exists(history) && File.ReadAllText(history).Contains("SEAT-9")));
            }
        }

        [Fact]
        public void OrderWithoutAStockIsRefusedByTheValidateGroup()
        {
            using (var host = new Host())
            {
                // Only the amount is filled in; the validate group refuses the empty stock before
                // any risk check or confirmation, so its message is the only dialog.
                host.Order<OLabelNumericUpDown>("lblnudInsAmount").Value = 300000m;
                PlaceOrder(host);
                Assert.Equal(new[] { R("EmptyErrorMessage") }, host.Dialogs);
                Assert.Empty(Placed());
            }
        }

        [Fact]
        public void TriggeredRiskRuleDeclinedPlacesNothingAndConfirmedPlaces()
        {
            using (var host = new Host())
            {
                host.Order<ComboFund>("cmbFund").Value = "2";
                Stock(host, "600000");
                Direction(host, "1");
                Price(host, 10.5m);
                Amount(host, 5000000m);
                // Only the risk dialog is declined; the confirmation and any other question are
                // answered yes.
                host.Answer = text => !text.StartsWith("触发风控规则");
                PlaceOrder(host);
                // 5,000,000 × 10.5 = 52,500,000 is above the 5000万 (50,000,000) limit named in the
                // rule.
                Assert.Contains(host.Dialogs, d => d.StartsWith("触发风控规则") && d.Contains("单笔指令金额大于5000万元"));
                Assert.Empty(Placed());

                host.Answer = text => true;
                // The same fields are sent again, now with every dialog answered yes, and exactly
                // one instruction is placed.
                PlaceOrder(host);
                var placed = Assert.Single(Placed());
                Assert.Equal((2, 21, 5000000d), (placed.FundId, placed.AssetId, placed.InsAmount));
            }
        }

        [Fact]
        public void SellBeyondTheAvailableAsksAndRetriesWithoutControl()
        {
            using (var host = new Host())
            {
                Stock(host, "600000");
                Direction(host, "2");
                Price(host, 10.5m);
                // 200,000 is above the 10.00万 (100,000) shown as sellable in the direction test.
                Amount(host, 200000m);
                host.Answer = text => !text.StartsWith("下单金额大于可用金额");
                PlaceOrder(host);
                // The question names the stock that is short, and does not show the error number
                // 19880001.
                Assert.Contains(host.Dialogs, d => d.StartsWith("下单金额大于可用金额") && d.Contains("证券600000可用数量不足") && !d.Contains("19880001"));
                Assert.Empty(Placed());

                host.Answer = text => true;
                // Confirming sends the order again without the quantity control, and it is placed.
                PlaceOrder(host);
                Assert.Equal(200000d, Assert.Single(Placed()).InsAmount);
            }
        }

        [Fact]
        public void BondToStockAboveTheAvailableAsksAndGoesThroughTheBondToStockCall()
        {
            using (var host = new Host())
            {
                Stock(host, "127001");
                Direction(host, "10");
                Amount(host, 5000m);
                PlaceOrder(host);
                // AmountOverflow is the first dialog; with every answer yes, the order goes on.
                Assert.Equal(R("AmountOverflow"), host.Dialogs[0]);
                // The plain call would refuse 5000 above the 3000 held (19880001); the bond-to-stock call has no such control.
                Assert.DoesNotContain(host.Dialogs, d => d.StartsWith("下单金额大于可用金额"));
                var placed = Assert.Single(Placed());
                // The instruction keeps direction 10 and the full 5000.
                Assert.Equal(("127001", 10, 5000d), (placed.ReportCode, placed.EntrustDirection, placed.InsAmount));
            }
        }

        [Fact]
        public void ResetClearsTheOrderFields()
        {
            using (var host = new Host())
            {
                Stock(host, "600000");
                Direction(host, "1");
                Price(host, 10.5m);
                Amount(host, 300000m);
                host.Order<OLabelComboBox>("txtOpponentSeat").Value = "12345";
                host.Order<OLabelTextBox>("txtAgreementNumber").Value = "A-1";
                var rival = host.Order<RivalSelect>("rivalSelect1");
                // The rival and the priority are set directly, so the reset is shown to clear them
                // too.
                rival.TradeRivalNo = 1;
                host.Order<InsPriRadioBtnList>("insPriRadioBtnList").ItemValue = 1;

                host.Order<OFlatButtonH30>("btnReset").PerformClick();

                Assert.Equal("", host.Order<ComboStockHorizontal>("cmbStock").StockCode);
                Assert.Equal("", host.Order<ComboEntrustDirection>("cmbEntDirection").Value);
                Assert.Equal((0m, 0m, 0m), (Value(host, "lblnudInsPrice"), Value(host, "lblnudInsAmount"), Value(host, "lblnudInsBanlance")));
                Assert.Equal("", host.Order<OLabelComboBox>("txtOpponentSeat").Value);
                Assert.Equal("", host.Order<OLabelTextBox>("txtAgreementNumber").Value);
                // Both the rival number and the contact number go back to 0.
                Assert.Equal((0, 0), (rival.TradeRivalNo, rival.LinkManNo));
                Assert.Equal(0, host.Order<InsPriRadioBtnList>("insPriRadioBtnList").ItemValue);
            }
        }

        // Clicks the gear; once the settings dialog is open, sets the order key to F5 and presses the named button.
        static void Settings(Host host, string buttonName)
        {
            // The gear opens a modal dialog, so PerformClick blocks inside its message loop. A
            // WinForms timer ticks on that loop, finds the dialog, edits it and presses the
            // button, which closes the dialog and lets the click return.
            bool pressed = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<InsParamForm>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                // The timer is stopped before acting, so later ticks cannot edit or press a second
                // time.
                timer.Stop();
                var keys = (OShortCutKeySet)typeof(InsParamForm).GetField("oShortCutKeySet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                keys.Grid.Rows[0].Cells[1].Value = "F5";
                ((Button)typeof(InsParamForm).GetField(buttonName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).PerformClick();
                pressed = true;
            };
            timer.Start();
            host.Order<OButton>("btnSetting").PerformClick();
            timer.Dispose();
            // pressed shows that the tick really ran, rather than the click returning without the
            // dialog ever showing.
            Assert.True(pressed);
            Assert.Empty(Application.OpenForms.OfType<InsParamForm>());
        }

        [Fact]
        public void SettingsDialogSavesTheKeysOnOkOnly()
        {
            using (var host = new Host())
            {
                string file = Path.Combine(host.Config, "ShortCutKey.xml");
                Settings(host, "btnCancel");
                // Cancel writes no key file.
                Assert.False(File.Exists(file));
                Settings(host, "btnOK");
                Assert.Contains("F5", File.ReadAllText(file));
            }
        }

        [Fact]
        public void QuoteClicksSetDirectionPriceAndAmount()
        {
            using (var host = new Host())
            {
                var direction = host.Order<ComboEntrustDirection>("cmbEntDirection");
                Stock(host, "600000");
                Direction(host, "1");
                // A click on the B1 price switches direction 1 to 2 and takes the clicked price.
                host.Form.OrderPanel.QuotePanel_PriceClick(null, new QuotationChangeEventArgs(PriceTypeEnum.B1, 10.3m));
                Assert.Equal("2", direction.Value);
                Assert.Equal(10.3m, Value(host, "lblnudInsPrice"));

                Direction(host, "1");
                direction.IsLocked = true;
                // With the direction locked, the click only sets the price and leaves direction 1
                // in place.
                host.Form.OrderPanel.QuotePanel_PriceClick(null, new QuotationChangeEventArgs(PriceTypeEnum.B1, 10.4m));
                Assert.Equal("1", direction.Value);
                Assert.Equal(10.4m, Value(host, "lblnudInsPrice"));

                host.Form.OrderPanel.QuotePanel_NumClick(null, new NumClickEventArgs(5));
                // A number click of 5 gives an amount of 500.
                Assert.Equal(500m, Value(host, "lblnudInsAmount"));
            }
        }

        [Fact]
        public void PositionDoubleClickTakesTheStockWithItsClickDirection()
        {
            using (var host = new Host())
            {
                var bond = GContext.Get<IClientCacheReader>().Stock.GetAll().Single(x => x.ReportCode == "019666");
                // Double-clicking the held bond selects it with direction 4.
                host.Form.OrderPanel.PositionDoubleClick(null, new DoubleClickEventArgs { StockCache = bond });
                Assert.Equal("019666", host.Order<ComboStockHorizontal>("cmbStock").StockCode);
                Assert.Equal("4", host.Order<ComboEntrustDirection>("cmbEntDirection").Value);
            }
        }
    }
}
