/*
 * Drives BlockDataService and BlockInsOrderPresenter directly against the stub back office, with a
 * fake view standing in for the order panel. The presenter's internal interface and the internal
 * order entity are reached by reflection, so tests call them the way the panel does. The presenter
 * reports through the view's callbacks, some of them from other threads, and tests wait with
 * Host.Pump until those arrive. Static BlockInsOrder calls take two callbacks, one for risk rules
 * and one for availability warnings. Their return value decides whether anything reaches the
 * stub's Placed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using O.BizControl.Block;
using O.Common.GlobalContext;
using O.Common.Public;
using O.EquityCommon;
using Xunit;
using EquityReader = O.BizCommon.EquityCache.IClientCacheReader;

namespace Tests
{
    /// <summary>BlockDataService and BlockInsOrderPresenter, called as the order panel calls them.</summary>
    public class ServiceTests
    {
        /// <summary>
        /// The business date used throughout, a Friday; trade-date and buy-back expectations are
        /// counted from it.
        /// </summary>
        private const int BizDate = 20261211;

        /// <summary>Stands in for the order panel: records the presenter's calls and answers its questions as the test says.</summary>
        private sealed class View : IBlockInsOrderView
        {
            /// <summary>
            /// Written under lock(this) in the callbacks, since the presenter may call back off the
            /// test thread.
            /// </summary>
            public readonly List<BlockInsOut> Results = new List<BlockInsOut>();
            public readonly List<Exception> Failures = new List<Exception>();
            public readonly List<string> Warnings = new List<string>();
            /// <summary>
            /// Counts AsyncOnload callbacks; the load test waits for it to reach 1.
            /// </summary>
            public int Loads;
            /// <summary>
            /// One answer serves both the risk-rule confirmation and the availability warning.
            /// </summary>
            public bool Confirm = true;

            /// <summary>
            /// Each callback takes the same lock on the view, so concurrent callbacks cannot
            /// corrupt the lists.
            /// </summary>
            public void OrderResult(BlockInsOut args) { lock (this) Results.Add(args); }
            public bool OrderRiskConfirm(List<RuleInfo> args) => Confirm;
            public bool AvailableWarning(string args) { lock (this) Warnings.Add(args); return Confirm; }
            public void FailHandle(Exception exception) { lock (this) Failures.Add(exception); }
            public void AsyncOnload() { lock (this) Loads++; }
        }

        // The panel holds the presenter as the internal IBlockInsOrderPresenter; its members are reached through that interface.
        private static object Call(BlockInsOrderPresenter presenter, string method, params object[] args)
            => typeof(BlockInsOrderPresenter).GetInterface("IBlockInsOrderPresenter").GetMethod(method).Invoke(presenter, args);

        // The panel's order entity (internal), filled as the panel fills it before 下单.
        private static object Entity(int fund, int asset, string code, int market, int stockType, int direction, long amount, double price)
        {
            // The type is looked up by full name because it is internal to the library.
            var type = typeof(BlockInsOrderPresenter).Assembly.GetType("O.BizControl.Block.SingleInsOrderEntity");
            var entity = Activator.CreateInstance(type);
            // Value types must match each property exactly, since SetValue throws on a mismatch;
            // amount stays long and price double, and InsBalance is their product, e.g. 10,000 ×
            // 10 = 100,000.
            var values = new Dictionary<string, object>
            {
                ["FundId"] = fund, ["AssetId"] = asset, ["CombiId"] = 0, ["StockCode"] = code, ["MarketNo"] = market, ["StockTypeId"] = stockType,
                ["EntrustDirection"] = direction, ["InsAmount"] = amount, ["InsPrice"] = price, ["InsBalance"] = amount * price,
                ["BeginDate"] = BizDate, ["DueDate"] = BizDate, ["InsPriority"] = 1, ["TradeOperator"] = 1002, ["DirectOperator"] = 1001,
            };
            // Properties not listed keep their defaults from the parameterless constructor.
            foreach (var pair in values)
                type.GetProperty(pair.Key).SetValue(entity, pair.Value);
            return entity;
        }

        /// <summary>
        /// Builds a single-instruction batch for the static BlockInsOrder; the balance is amount ×
        /// price, e.g. 6,000,000 × 10 = 60,000,000.
        /// </summary>
        private static List<BlockInsIn> Ins(int fund, int asset, string code, int market, int direction, double amount, double price)
            => new List<BlockInsIn>
            {
                new BlockInsIn
                {
                    FundId = fund, AssetId = asset, ReportCode = code, MarketNo = market, EntrustDirection = direction, InsAmount = amount,
                    InsPrice = price, InsBalance = amount * price, InsBeginDate = BizDate, InsEndDate = BizDate, InsPriority = 1, TradeOperator = 1002,
                }
            };

        /// <summary>
        /// Reads the count under a lock on the list itself, as orders may be appended off the test
        /// thread.
        /// </summary>
        private static int PlacedCount() { lock (Stubs.BackOffice.Placed) return Stubs.BackOffice.Placed.Count; }

        [Fact]
        public void LoadCallsBackAndTradeDatesSkipWeekendAndHoliday()
        {
            using (new Host(show: false))
            {
                var view = new View();
                var presenter = new BlockInsOrderPresenter(view);
                // The load is asynchronous: it returns at once and completes through the view's
                // AsyncOnload callback.
                Call(presenter, "AsyncOnload");
                Assert.True(Host.Pump(() => view.Loads == 1));

                // Friday 20261211 → Saturday, Sunday and the holiday Monday 20261214 are skipped.
                Assert.Equal(20261215, (int)Call(presenter, "GetNextTradeDate", BizDate, 1));
                // A step of 0 returns the given date unchanged.
                Assert.Equal(BizDate, (int)Call(presenter, "GetNextTradeDate", BizDate, 0));

                // The server call throws on a date it cannot read: wrapped with the resource message.
                var error = Assert.Throws<OException>(() => new BlockDataService().GetNextTradeDate(0, 1));
                Assert.Equal("获取出入金交易日失败,请稍后再试", error.Message);
                Assert.NotNull(error.InnerException);
            }
        }

        [Fact]
        public void AccruedInterestGrowsWithSettleDateAndEmptyCodeGivesZero()
        {
            using (var host = new Host(show: false))
            {
                var service = new BlockDataService();
                // Interest is read for market 1 at the business date; a later settle date gives
                // more.
                double atBizDate = service.GetAssureInterest("019666", 1, BizDate);
                Assert.Equal(1.79, atBizDate, 6);
                Assert.True(service.GetAssureInterest("019666", 1, 20261215) > atBizDate);
                // An empty code answers 0 rather than failing.
                Assert.Equal(0, service.GetAssureInterest("", 1, 20261215));

                // The presenter shows a failure on the form and answers 0.
                var presenter = new BlockInsOrderPresenter(new View());
                // With a null first argument and date 0 the call fails; the presenter turns that
                // into a dialog and 0.
                Assert.Equal(0, presenter.GetAssureInterest(null, "019666", 1, 0));
                Assert.Contains(host.Dialogs, d => d.StartsWith("付息日期计算失败"));
            }
        }

        [Fact]
        public void AcceptedSellIsCachedAndLowersTheAvailableQuantity()
        {
            using (new Host(show: false))
            {
                var view = new View();
                var presenter = new BlockInsOrderPresenter(view);
                var query = new EnAmountIn { FundId = 1, AssetId = 11, CombiId = 0, MarketNo = 1, ReportCode = "600000", EntrustDirection = 2, Price = 10 };
                // Direction 2 is the sell side here; the whole 100,000 held on asset 11 is
                // available before any order.
                Assert.Equal(100000, presenter.GetAvailbleAmount(query).AvailableAmount);

                // Entity arguments: fund 1, asset 11, 600000 on market 1, stock type 1, direction
                // 2, 10,000 at 10.
                Call(presenter, "Order", Entity(1, 11, "600000", 1, 1, 2, 10000, 10));
                Assert.True(Host.Pump(() => view.Results.Count == 1));
                var result = view.Results[0];
                Assert.Equal(0, result.ErrorNo);
                Assert.True(result.InsId > 0);
                // The accepted instruction is expected in the client cache both as an instruction
                // row and as a per-security row with its amount.
                var cache = GContext.Get<EquityReader>();
                Assert.Contains(cache.Ins, i => i.InsId == result.InsId && i.AssetId == 11 && i.InsPriority == 1);
                Assert.Contains(cache.InsStock, s => s.InsId == result.InsId && s.ReportCode == "600000" && s.InsAmount == 10000);
                Assert.Contains(Stubs.BackOffice.Placed, p => p.InsId == result.InsId && p.EntrustDirection == 2);
                Assert.Empty(view.Failures);

                // A new service sees 100,000 − 10,000 = 90,000, so availability is computed from
                // the cached pending sell as well as the holding.
                Assert.Equal(90000, new BlockDataService().GetEnAmount(query).AvailableAmount);

                // An unknown security: the view is told and the answer is 0 on the asked market.
                var unknown = presenter.GetAvailbleAmount(new EnAmountIn { FundId = 1, AssetId = 11, MarketNo = 1, ReportCode = "999999", EntrustDirection = 2 });
                Assert.Equal(0, unknown.AvailableAmount);
                Assert.Equal(1, unknown.MarketNo);
                Assert.Equal("获取可用数量失败。", Assert.Single(view.Failures).Message);
            }
        }

        [Fact]
        public void RiskRuleDeclinedPlacesNothingAndConfirmedPlaces()
        {
            using (new Host(show: false))
            {
                // 6,000,000 × 10 = 60,000,000 > 50,000,000 on asset 21 (80,000,000 cash): rule 1 triggers.
                List<RuleInfo> shown = null;
                // Declining the rules callback stops the order before placement; the rules it was
                // shown are captured for the checks below.
                var declined = BlockDataService.BlockInsOrder(Ins(2, 21, "600000", 1, 1, 6000000, 10), rules => { shown = rules; return false; }, w => true);
                // A declined risk check still returns a result object, but with no order details.
                Assert.Null(declined.LstOrderOut);
                Assert.Equal(0, PlacedCount());
                Assert.Equal(1, Assert.Single(shown).RuleID);

                // The same batch with the rules confirmed is placed and returns one detail per
                // instruction.
                var confirmed = BlockDataService.BlockInsOrder(Ins(2, 21, "600000", 1, 1, 6000000, 10), rules => true, w => true);
                var detail = Assert.Single(confirmed.LstOrderOut);
                Assert.Equal(0, detail.InnerErrorNo);
                Assert.Equal(detail.InsId, Assert.Single(Stubs.BackOffice.Placed).InsId);
            }
        }

        [Fact]
        public void AvailabilityErrorDeclinedConfirmedOrSwitchedOff()
        {
            using (new Host(show: false))
            {
                // 200,000 to sell, 100,000 held.
                string warning = null;
                // Declining the availability warning makes BlockInsOrder return null outright,
                // unlike the declined risk check above.
                Assert.Null(BlockDataService.BlockInsOrder(Ins(1, 11, "600000", 1, 2, 200000, 10), r => true, w => { warning = w; return false; }));
                // The warning text carries the back office's error number.
                Assert.Contains("19880001", warning);
                Assert.Equal(0, PlacedCount());

                // Confirming the warning places the full 200,000 even though only 100,000 is held.
                var confirmed = BlockDataService.BlockInsOrder(Ins(1, 11, "600000", 1, 2, 200000, 10), r => true, w => true);
                Assert.Equal(0, Assert.Single(confirmed.LstOrderOut).InnerErrorNo);
                Assert.Equal(200000, Assert.Single(Stubs.BackOffice.Placed).InsAmount);

                // With the availability warning off the error is not asked about: the presenter reports it to the view.
                Stubs.BackOffice.Data.SysParams.First(p => p.ParamId == 310012).ParamValue = "0";
                var view = new View();
                // With parameter 310012 set to "0", a 10,000 sell on asset 12 is not warned about
                // but raised as an OException to FailHandle.
                Call(new BlockInsOrderPresenter(view), "Order", Entity(1, 12, "600000", 1, 1, 2, 10000, 10));
                Assert.True(Host.Pump(() => view.Failures.Count == 1));
                Assert.Empty(view.Warnings);
                Assert.Empty(view.Results);
                Assert.IsType<OException>(view.Failures[0]);
                Assert.Contains("19880001", view.Failures[0].InnerException.Message);
                // The count stays at 1, the order confirmed above; the failed order placed
                // nothing.
                Assert.Equal(1, PlacedCount());
            }
        }

        [Fact]
        public void BondToStockOrderTakesItsOwnPath()
        {
            using (new Host(show: false))
            {
                var view = new View();
                // Stock type 27 with direction 10, amount 1,000 and price 0 takes a separate
                // placement path from the ordinary orders above.
                Call(new BlockInsOrderPresenter(view), "Order", Entity(1, 11, "127001", 2, 27, 10, 1000, 0));
                Assert.True(Host.Pump(() => view.Results.Count == 1));
                Assert.Equal(0, view.Results[0].ErrorNo);
                var placed = Assert.Single(Stubs.BackOffice.Placed);
                Assert.Equal(view.Results[0].InsId, placed.InsId);
                // The direction reaches the back office unchanged.
                Assert.Equal(10, placed.EntrustDirection);
                Assert.Equal("127001", placed.ReportCode);
            }
        }

        [Fact]
        public void BuyBackDateOrFailureToTheView()
        {
            using (new Host(show: false))
            {
                var view = new View();
                var presenter = new BlockInsOrderPresenter(view);
                // 20261211 + 7 days = Friday 20261218; the last settlement is the next trade day, Monday 20261221.
                var date = (BuyBackDate)Call(presenter, "GetBuyBackDate", "019666", 1);
                // RealBuyDate is the business date plus seven calendar days.
                Assert.Equal(new DateTime(2026, 12, 18), date.RealBuyDate);
                Assert.Equal(new DateTime(2026, 12, 21), date.BackTranDate);
                Assert.Empty(view.Failures);

                var missing = (BuyBackDate)Call(presenter, "GetBuyBackDate", "999999", 1);
                // On failure the presenter returns a BuyBackDate whose dates are left at
                // DateTime.MinValue, and the view gets one failure.
                Assert.Equal(DateTime.MinValue, missing.RealBuyDate);
                Assert.Equal("获取补充质押协议失败。", Assert.Single(view.Failures).Message);
            }
        }
    }
}
