// Stand-in for the client's framework (O.EquityCommon): the common helper functions, computed from the stand-in back office data.
using System;
using System.Linq;
using O.BizCommon.EquityCache;
using Stubs;

namespace O.EquityCommon
{
    public static class InsComm
    {
        public static bool DoubleEqualZero(double value) => Math.Abs(value) < 1e-6;
        public static string GetDisplayText(string text) => text ?? string.Empty;
        public static int GetBusinessDate() => BackOffice.Data.BizDate;

        // Trade platform of a market: 上海 → 上海现货, 深圳 → 深圳现货, otherwise 0.
        internal static int Platform(int marketNo) =>
            marketNo == (int)MarketNoType.上海 ? (int)SpotTradePlatform.上海现货 :
            marketNo == (int)MarketNoType.深圳 ? (int)SpotTradePlatform.深圳现货 : 0;

        internal static string SysParam(int paramId) =>
            BackOffice.Data.SysParams.FirstOrDefault(p => p.ParamId == paramId)?.ParamValue;
    }

    public static class CommFunc
    {
        public static bool OpenAvailableWarning() => InsComm.SysParam(310012) == "1";

        public static string GetPriceLabel(string caption, string stockCode, int marketNo, BondCacheType type)
        {
            var bond = BackOffice.Bond(stockCode, marketNo);
            return bond == null ? caption : bond.IsNetPriceTrade ? "净价" : "全价";
        }

        // The smallest price tick of the market's block settings for the direction; the fen where there is none.
        public static decimal GetBalanceIncrement(int marketNo, int entrustDirection) =>
            BackOffice.Data.BlockBusiness.Where(b => b.MarketNo == marketNo && b.EntrustDirection == entrustDirection)
                .Select(b => (decimal)b.PriceInterval).DefaultIfEmpty(0.01m).Min();

        // Rounds num up to a whole multiple of the business's minimum volume; num unchanged without a setting.
        public static long GetEntrustNum(int marketNo, int stockType, int entrustDirection, long enableAmount, long num, StockNumberMode mode, bool flag)
        {
            int platform = InsComm.Platform(marketNo);
            var business = BackOffice.Data.BlockBusiness.FirstOrDefault(b => b.MarketNo == marketNo && b.TradePlatform == platform
                && b.StockType == stockType && b.EntrustDirection == entrustDirection);
            long min = business?.MinVolume ?? 0;
            if (min <= 0 || num % min == 0) return num;
            return (num / min + 1) * min;
        }
    }

    public static class StockTypeComm
    {
        public static ISpotTradeStockTypeCache GetBusiness(int marketNo, int tradePlatform, int stockType) =>
            BackOffice.Data.StockTypeBusiness.FirstOrDefault(s => s.MarketNo == marketNo && s.TradePlatform == tradePlatform && s.StockType == stockType);
    }

    public static class PubSysParamHelper
    {
        public static bool InsDateEnabled => InsComm.SysParam(310010) == "1";
        public static bool InsPriorityEnabled => InsComm.SysParam(310011) == "1";
    }

    // Bond prices are per 100 face value and bond amounts in 张 of 100 face, so value = price × amount for every security.
    public static class PositionCalculate
    {
        static double Div(double a, double b) => InsComm.DoubleEqualZero(b) ? 0 : a / b;

        public static double GetcostPrice(double currentAmount, double cost) => Div(cost, currentAmount);
        public static double GettBCost(double cost, double realProfit, double interestProfit) => cost - realProfit - interestProfit;
        public static double GettBCostPrice(double dilutedCost, double currentAmount) => Div(dilutedCost, currentAmount);
        public static double GetFloatingProfit(double positionValue, double cost) => positionValue - cost;
        public static double GetFloatingProfitRatio(double floatingProfit, double cost) => Div(floatingProfit, cost);
        public static double GetTotalProfit(double positionValue, double dilutedCost) => positionValue - dilutedCost;
        public static double GetTotalProfitRatio(double totalProfit, double cost) => Div(totalProfit, cost);
        public static double GetAssetPositionRatio(double assetNetValue, double positionValue) => Div(positionValue, assetNetValue);

        // A net-price bond is valued at its full price (net price + accrued interest per 100 face on the business date).
        public static double GetPositionValue(string reportCode, int marketNo, double lastPrice, double currentAmount, BondCacheType type)
        {
            var bond = BackOffice.Bond(reportCode, marketNo);
            double price = bond != null && bond.IsNetPriceTrade ? lastPrice + BackOffice.AccruedInterest(reportCode, marketNo, InsComm.GetBusinessDate()) : lastPrice;
            return price * currentAmount;
        }

        public static double GetBondPositionValue(int fundId, int marketNo, string reportCode, double originalRealCost, double currentAmount, double lastPrice, BondCacheType type) =>
            GetPositionValue(reportCode, marketNo, lastPrice, currentAmount, type);
    }
}
