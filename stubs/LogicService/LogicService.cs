// Stand-in for the back office (O.Common.LogicService): the basic-data and calendar server calls, computed from the back office data.
using System;
using System.Linq;
using Stubs;

namespace O.Common.LogicService
{
    // One server call: Call sends the input for the company and returns the reply.
    public class LsFunc<TIn, TOut>
    {
        private readonly Func<TIn, int, TOut> call;
        public LsFunc(Func<TIn, int, TOut> call) { this.call = call; }
        public TOut Call(TIn input, int companyId) => call(input, companyId);
    }

    public class LSController
    {
        public LsFunc<LSINPUT_基础信息_债券应计利息获取, LSOUTPUT_基础信息_债券应计利息获取> LS_基础信息_债券应计利息获取 { get; } =
            new LsFunc<LSINPUT_基础信息_债券应计利息获取, LSOUTPUT_基础信息_债券应计利息获取>((i, c) =>
                new LSOUTPUT_基础信息_债券应计利息获取 { Intr = BackOffice.AccruedInterest(i.ReportCode, i.MarketNo, i.LiquidateDate) });

        public LsFunc<LSINPUT_系统类_下N个交易日获取, LSOUTPUT_系统类_下N个交易日获取> LS_系统类_下N个交易日获取 { get; } =
            new LsFunc<LSINPUT_系统类_下N个交易日获取, LSOUTPUT_系统类_下N个交易日获取>((i, c) =>
                new LSOUTPUT_系统类_下N个交易日获取 { TradeDate = BackOffice.NextTradeDay(i.BusinessDate, i.DayCount) });

        // Null when the security is unknown.
        public LsFunc<LSINPUT_基础信息_证券信息获取, LSOUTPUT_基础信息_证券信息获取> LS_基础信息_证券信息获取 { get; } =
            new LsFunc<LSINPUT_基础信息_证券信息获取, LSOUTPUT_基础信息_证券信息获取>((i, c) =>
            {
                var s = BackOffice.Data.Stocks.FirstOrDefault(x => x.ReportCode == i.ReportCode && x.MarketNo == i.MarketNo);
                return s == null ? null : new LSOUTPUT_基础信息_证券信息获取
                {
                    ReportCode = s.ReportCode, MarketNo = s.MarketNo, StockName = s.StockName, StockType = s.StockType, AssetType = s.AssetType, BuyBackDays = s.BuyBackDays
                };
            });
    }

    public class LSINPUT_基础信息_债券应计利息获取 { public int LiquidateDate { get; set; } public string ReportCode { get; set; } public int MarketNo { get; set; } }
    public class LSOUTPUT_基础信息_债券应计利息获取 { public double Intr { get; set; } }
    public class LSINPUT_系统类_下N个交易日获取 { public int BusinessDate { get; set; } public int DayCount { get; set; } public int MarketNo { get; set; } }
    public class LSOUTPUT_系统类_下N个交易日获取 { public int TradeDate { get; set; } }
    public class LSINPUT_基础信息_证券信息获取 { public int MarketNo { get; set; } public string ReportCode { get; set; } }

    public class LSOUTPUT_基础信息_证券信息获取
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public string StockName { get; set; }
        public int StockType { get; set; }
        public char AssetType { get; set; }
        public int BuyBackDays { get; set; }
    }
}
