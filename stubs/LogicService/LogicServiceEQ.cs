// Stand-in for the back office (O.Common.LogicServiceEQ): the block-trade server calls (availability, buy-back date, instruction placing), computed from the back office data.
using System;
using System.Collections.Generic;
using System.Linq;
using O.Common.LogicService;
using Stubs;

namespace O.Common.LogicServiceEQ
{
    public static class NumberExtensions
    {
        public static long ConvertNumber(this double value) => (long)Math.Round(value);
    }

    public class LSControllerEQ
    {
        private static int lastInsId, lastBatchNo, lastRiskNo;

        public LsFunc<LSINPUT_大宗交易_指令可用数量查询, LSOUTPUT_大宗交易_指令可用数量查询> LS_大宗交易_指令可用数量查询 { get; } =
            new LsFunc<LSINPUT_大宗交易_指令可用数量查询, LSOUTPUT_大宗交易_指令可用数量查询>((i, c) =>
            {
                var output = new LSOUTPUT_大宗交易_指令可用数量查询();
                output.JyOsecupubspotenableamountreturn.AddRange(i.OinsavailableInList.Select(x => new EnableAmountRow
                {
                    ReportCode = x.ReportCode,
                    MarketNo = x.MarketNo,
                    AvailableAmount = BackOffice.AvailableAmount(x.FundId, x.AssetId, x.CombiId, x.MarketNo, x.ReportCode)
                }));
                return output;
            });

        // The buy-back date is the business date plus the security's buy-back days, moved to a trade day; the last settlement is the trade day after it.
        public LsFunc<LSINPUT_权益查询_回购日期获取, LSOUTPUT_权益查询_回购日期获取> LS_权益查询_回购日期获取 { get; } =
            new LsFunc<LSINPUT_权益查询_回购日期获取, LSOUTPUT_权益查询_回购日期获取>((i, c) =>
            {
                var s = BackOffice.Data.Stocks.FirstOrDefault(x => x.ReportCode == i.ReportCode && x.MarketNo == i.MarketNo)
                    ?? throw new Exception($"证券{i.ReportCode}不存在。");
                int day = BackOffice.NextTradeDay(BackOffice.ToInt(BackOffice.ToDate(BackOffice.Data.BizDate).AddDays(s.BuyBackDays)), 0);
                return new LSOUTPUT_权益查询_回购日期获取 { ActualGhDate = day, LastSettlementDate = BackOffice.NextTradeDay(day, 1) };
            });

        public LsFunc<LSINPUT_大宗交易_指令下达, LSOUTPUT_大宗交易_指令下达> LS_大宗交易_指令下达 { get; } =
            new LsFunc<LSINPUT_大宗交易_指令下达, LSOUTPUT_大宗交易_指令下达>((i, c) =>
                Place(new LSOUTPUT_大宗交易_指令下达(), i.DirectListIn, i.EnableControlFlag == '1', i.RiskWarningInteractive == '1', i.InsPriority));

        // The bond-to-stock call has no control flag: its quantity is not checked against the availability.
        public LsFunc<LSINPUT_大宗交易_债转股指令下达, LSOUTPUT_大宗交易_债转股指令下达> LS_大宗交易_债转股指令下达 { get; } =
            new LsFunc<LSINPUT_大宗交易_债转股指令下达, LSOUTPUT_大宗交易_债转股指令下达>((i, c) =>
                Place(new LSOUTPUT_大宗交易_债转股指令下达(), i.DirectListIn, false, i.RiskWarningInteractive == '1', i.InsPriority));

        private static string Check(zl_obulkzzginsdirect x)
        {
            var data = BackOffice.Data;
            if (!data.Stocks.Any(s => s.ReportCode == x.ReportCode && s.MarketNo == x.MarketNo)) return $"证券{x.ReportCode}不存在。";
            if (!data.Funds.Any(f => f.FundId == x.FundId)) return $"产品{x.FundId}不存在。";
            if (!data.Assets.Any(a => a.AssetId == x.AssetId && a.FundId == x.FundId)) return $"资产单元{x.AssetId}不存在。";
            if (x.InsAmount <= 0) return "指令数量必须大于0。";
            return null;
        }

        private static double Price(zl_obulkzzginsdirect x) => (x as zl_obulkinsdirect)?.InsPrice ?? 0;

        private static bool Triggers(RiskRuleRow rule, zl_obulkzzginsdirect x, out double value)
        {
            value = rule.Measure == "Amount" ? x.InsAmount : x.InsAmount * Price(x);
            return (rule.FundId == 0 || rule.FundId == x.FundId)
                && (rule.CompareDirection == 2 ? value < rule.SetValue : value > rule.SetValue);
        }

        private static T Place<T>(T output, IEnumerable<zl_obulkzzginsdirect> list, bool control, bool riskInteractive, int priority) where T : LsInsOutput
        {
            lock (BackOffice.Placed)
            {
                var valid = new List<zl_obulkzzginsdirect>();
                foreach (var x in list)
                {
                    string error = Check(x);
                    if (error == null) valid.Add(x);
                    else output.InsdealdetailOutList.Add(new InsDealDetailRow { ErrorNo = -1, ErrorInfo = error, RiskWarningFlag = '0' });
                }

                if (control)
                    foreach (var x in valid)
                    {
                        if (BackOffice.IsSell(x.EntrustDirection))
                        {
                            double available = BackOffice.AvailableAmount(x.FundId, x.AssetId, x.CombiId, x.MarketNo, x.ReportCode);
                            if (x.InsAmount > available)
                                throw new Exception($"19880001,证券{x.ReportCode}可用数量不足，指令数量{x.InsAmount}，可用数量{available}。");
                        }
                        else
                        {
                            double cash = BackOffice.AvailableCash(x.FundId, x.AssetId), balance = x.InsAmount * Price(x);
                            if (balance > cash)
                                throw new Exception($"19880002,资金可用不足，指令金额{balance}，可用资金{cash}。");
                        }
                    }

                var risks = new List<InsRiskRow>();
                var ids = valid.Select(x => ++lastInsId).ToList();
                for (int n = 0; n < valid.Count; n++)
                    foreach (var rule in BackOffice.Data.RiskRules)
                        if (Triggers(rule, valid[n], out double value))
                            risks.Add(new InsRiskRow
                            {
                                InsId = ids[n], InsStockId = n + 1, RiskSerialNo = ++lastRiskNo, RuleId = rule.RuleId, RuleType = rule.RuleType,
                                RuleTypeName = rule.RuleTypeName, RuleSummary = rule.RuleSummary, RemarkShort = rule.RemarkShort, CalcValue = value,
                                SetValue = rule.SetValue, CompareDirection = rule.CompareDirection, WarnLevel = rule.WarnLevel, WarnOperation = rule.WarnOperation,
                                ControlLayer = rule.ControlLayer, LayerId = rule.ControlLayer, FactLayerId = valid[n].FundId, DisplayUnit = rule.DisplayUnit
                            });

                if (risks.Count > 0 && riskInteractive)
                {
                    for (int n = 0; n < valid.Count; n++)
                        output.InsdealdetailOutList.Add(new InsDealDetailRow { InsId = ids[n], InsStockId = n + 1, InsStatus = '0', RiskWarningFlag = '1' });
                    output.InsriskOutList.AddRange(risks);
                    return output;
                }

                int batch = valid.Count > 0 ? ++lastBatchNo : 0;
                for (int n = 0; n < valid.Count; n++)
                {
                    var x = valid[n];
                    BackOffice.Placed.Add(new PlacedInstruction
                    {
                        InsId = ids[n], InsBatchSerialNo = batch, InsDate = BackOffice.Data.BizDate, FundId = x.FundId, AssetId = x.AssetId, CombiId = x.CombiId,
                        MarketNo = x.MarketNo, ReportCode = x.ReportCode, EntrustDirection = x.EntrustDirection, InsAmount = x.InsAmount, InsPrice = Price(x), InsPriority = priority
                    });
                    output.InsdealdetailOutList.Add(new InsDealDetailRow
                    {
                        InsId = ids[n], InsBatchSerialNo = batch, InsStockId = n + 1, InsStatus = '1', RiskWarningFlag = '0', ErrorInfo = "指令下达成功。"
                    });
                }
                return output;
            }
        }
    }

    public class LSINPUT_大宗交易_指令可用数量查询 { public List<zl_obulkinsavailable_in> OinsavailableInList { get; } = new List<zl_obulkinsavailable_in>(); }

    public class zl_obulkinsavailable_in
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public int MarketNo { get; set; }
        public string ReportCode { get; set; }
        public int EntrustDirection { get; set; }
        public char InvestType { get; set; }
    }

    public class LSOUTPUT_大宗交易_指令可用数量查询 { public List<EnableAmountRow> JyOsecupubspotenableamountreturn { get; } = new List<EnableAmountRow>(); }
    public class EnableAmountRow { public string ReportCode { get; set; } public int MarketNo { get; set; } public double AvailableAmount { get; set; } }

    public class LSINPUT_权益查询_回购日期获取 { public string ReportCode { get; set; } public int MarketNo { get; set; } }
    public class LSOUTPUT_权益查询_回购日期获取 { public int ActualGhDate { get; set; } public int LastSettlementDate { get; set; } }

    public class LSINPUT_大宗交易_指令下达
    {
        public char EnableControlFlag { get; set; }
        public int InsPriority { get; set; }
        public char RiskWarningInteractive { get; set; }
        public List<zl_obulkinsdirect> DirectListIn { get; } = new List<zl_obulkinsdirect>();
    }

    public class LSINPUT_大宗交易_债转股指令下达
    {
        public int InsPriority { get; set; }
        public char RiskWarningInteractive { get; set; }
        public List<zl_obulkzzginsdirect> DirectListIn { get; } = new List<zl_obulkzzginsdirect>();
    }

    // One bond-to-stock instruction; the block instruction adds price and counterparty.
    public class zl_obulkzzginsdirect
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public int MarketNo { get; set; }
        public string ReportCode { get; set; }
        public int EntrustDirection { get; set; }
        public double InsAmount { get; set; }
        public int InsBeginDate { get; set; }
        public int InsEndDate { get; set; }
        public string EngagedNo { get; set; }
        public string Linkman { get; set; }
        public string PhoneNo { get; set; }
        public string Remark { get; set; }
        public string RivalSeat { get; set; }
        public int TradeOperator { get; set; }
    }

    public class zl_obulkinsdirect : zl_obulkzzginsdirect
    {
        public double InsPrice { get; set; }
        public int ContactId { get; set; }
        public int TradeRivalNo { get; set; }
    }

    public abstract class LsInsOutput
    {
        public List<InsDealDetailRow> InsdealdetailOutList { get; } = new List<InsDealDetailRow>();
        public List<InsRiskRow> InsriskOutList { get; } = new List<InsRiskRow>();
    }

    public class LSOUTPUT_大宗交易_指令下达 : LsInsOutput { }
    public class LSOUTPUT_大宗交易_债转股指令下达 : LsInsOutput { }

    public class InsDealDetailRow
    {
        public int InsId { get; set; }
        public int InsBatchSerialNo { get; set; }
        public int InsStockId { get; set; }
        public char InsStatus { get; set; }
        public char RiskWarningFlag { get; set; }
        public int ErrorNo { get; set; }
        public string ErrorInfo { get; set; }
    }

    public class InsRiskRow
    {
        public int InsId { get; set; }
        public int InsStockId { get; set; }
        public int RiskSerialNo { get; set; }
        public int RuleId { get; set; }
        public int RuleType { get; set; }
        public string RuleTypeName { get; set; }
        public string RuleSummary { get; set; }
        public string RemarkShort { get; set; }
        public double CalcValue { get; set; }
        public double SetValue { get; set; }
        public int CompareDirection { get; set; }
        public int WarnLevel { get; set; }
        public int WarnOperation { get; set; }
        public int ControlLayer { get; set; }
        public int LayerId { get; set; }
        public int FactLayerId { get; set; }
        public int LayerCollect { get; set; }
        public int StockCollect { get; set; }
        public int DisplayUnit { get; set; }
    }
}
