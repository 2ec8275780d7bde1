// Stand-in for the client's framework (O.BizCommon.EquityCache): the equity client caches (bonds, cash, positions, instructions), read from the back office data.
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.Cache;
using O.EquityCommon;
using Stubs;

namespace O.BizCommon.EquityCache
{
    public interface IBondCache : ICacheEntity { bool IsNetPriceTrade { get; } double BondInterest { get; } }
    public interface IFixedBondCache { char ConvertibleFlag { get; } }
    public interface IShszFixedStockCache : ICacheEntity { }
    public interface IShszCashCache : ICacheEntity { double AssetNetValue { get; } void RefreshAccessTime(); }
    public interface ISpotStockInsSellEnableCache : ICacheEntity { double AvailableAmount { get; } void RefreshAccessTime(); }
    public interface ISpotTradeStockTypeCache : ICacheEntity { string PriceUnit { get; } string QuotationFormat { get; } int ClickEntrustDirection { get; } }

    public interface ISpotPositionCache : ICacheEntity
    {
        int MarketNo { get; }
        string ReportCode { get; }
        int FundId { get; }
        int AssetId { get; }
        int CombiId { get; }
        double CurrentAmount { get; }
        double BeginAmount { get; }
        double OriginalRealCost { get; }
        double OriginalInterestCost { get; }
        double OriginalRealProfit { get; }
        double OriginalInterestProfit { get; }
        char InvestType { get; }
    }

    public interface IClientCacheReader
    {
        ShszBondReader ShszBond { get; }
        FixedBondReader FixedBond { get; }
        ShszInsAvailReader ShszInsAvail { get; }
        ShszFixedStockReader ShszFixedStock { get; }
        ShszCashReader ShszCash { get; }
        SpotStockInsSellEnableReader SpotStockInsSellEnable { get; }
        SpotPositionReader SpotPosition { get; }
        BlockBusinessReader BlockBusiness { get; }
        List<EquityInsCache> Ins { get; }
        List<EquityInsStockCache> InsStock { get; }
    }

    public class ClientCacheReader : IClientCacheReader
    {
        public ShszBondReader ShszBond { get; } = new ShszBondReader();
        public FixedBondReader FixedBond { get; } = new FixedBondReader();
        public ShszInsAvailReader ShszInsAvail { get; } = new ShszInsAvailReader();
        public ShszFixedStockReader ShszFixedStock { get; } = new ShszFixedStockReader();
        public ShszCashReader ShszCash { get; } = new ShszCashReader();
        public SpotStockInsSellEnableReader SpotStockInsSellEnable { get; } = new SpotStockInsSellEnableReader();
        public SpotPositionReader SpotPosition { get; } = new SpotPositionReader();
        public BlockBusinessReader BlockBusiness { get; } = new BlockBusinessReader();
        // The instruction caches, filled by InsCacheOperation.
        public List<EquityInsCache> Ins { get; } = new List<EquityInsCache>();
        public List<EquityInsStockCache> InsStock { get; } = new List<EquityInsStockCache>();
    }

    public class ShszBondReader
    {
        public IBondCache GetPK(string reportCode, int marketNo) => BackOffice.Bond(reportCode, marketNo);
        public IBondCache GetPK(string reportCode, int marketNo, bool request) => BackOffice.Bond(reportCode, marketNo) ?? Row.Null<BondRow>();
    }

    public class FixedBondReader
    {
        public IFixedBondCache GetPK(string reportCode, int marketNo, bool request) => BackOffice.Bond(reportCode, marketNo);
    }

    public class ShszFixedStockReader
    {
        public IShszFixedStockCache GetPK(string reportCode, int marketNo, bool request) => BackOffice.Bond(reportCode, marketNo) ?? Row.Null<BondRow>();
    }

    // Cash of a fund's asset: T0CashAvailableValue is what is left after today's accepted buy instructions.
    public class ShszInsAvailReader
    {
        public CashRow GetPK(int fundId, int assetId, bool request)
        {
            var row = BackOffice.Data.Cash.FirstOrDefault(c => c.FundId == fundId && c.AssetId == assetId)?.Copy<CashRow>();
            if (row != null) row.T0CashAvailableValue = BackOffice.AvailableCash(fundId, assetId);
            return row;
        }
    }

    public class ShszCashReader
    {
        public IShszCashCache GetPK(int assetId, int fundId, bool request) =>
            BackOffice.Data.Cash.FirstOrDefault(c => c.FundId == fundId && c.AssetId == assetId) ?? Row.Null<CashRow>();
    }

    public class SpotStockInsSellEnableReader
    {
        public ISpotStockInsSellEnableCache GetPK(int combiId, int marketNo, string reportCode, char investType, int entrustDirection, int fundId, int assetId, bool request)
        {
            bool held = BackOffice.Data.Positions.Any(p => p.FundId == fundId && p.AssetId == assetId && p.CombiId == combiId
                && p.MarketNo == marketNo && p.ReportCode == reportCode && p.InvestType == investType);
            var item = held ? new SellEnable() : Row.Null<SellEnable>();
            item.Key = (fundId, assetId, combiId, marketNo, reportCode);
            return item;
        }

        // Sellable quantity of a position, read from the back office on every access.
        private class SellEnable : Row, ISpotStockInsSellEnableCache
        {
            internal (int fund, int asset, int combi, int market, string code) Key;
            public double AvailableAmount => IsNull() ? 0 : BackOffice.AvailableAmount(Key.fund, Key.asset, Key.combi, Key.market, Key.code);
        }
    }

    // Holds copies of the back office positions; they change only on RefreshFromServer.
    public class SpotPositionReader : ICacheReader<ISpotPositionCache>, ICacheInfo
    {
        private List<ISpotPositionCache> rows;

        public List<ISpotPositionCache> GetAll()
        {
            lock (this)
            {
                if (rows == null) RefreshFromServer();
                return rows.ToList();
            }
        }

        public void RefreshFromServer()
        {
            lock (this) rows = BackOffice.Data.Positions.Select(p => (ISpotPositionCache)p.Copy<PositionRow>()).ToList();
        }
    }

    public class BlockBusinessReader : ICacheReader<InsBusinessEntity>
    {
        public List<InsBusinessEntity> GetAll() => BackOffice.Data.BlockBusiness.ToList();
    }

    public class EquityInsCache
    {
        public char InsType { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string MarketNoList { get; set; }
        public int InsBeginDate { get; set; }
        public int InsEndDate { get; set; }
        public string Remark { get; set; }
        public int DirectOperator { get; set; }
        public int TradeOperator { get; set; }
        public int InsId { get; set; }
        public char InsStatus { get; set; }
        public int InsBatchSerialNo { get; set; }
        public int InsPriority { get; set; }
    }

    public class EquityInsStockCache
    {
        public int InsStockId { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string ReportCode { get; set; }
        public int EntrustDirection { get; set; }
        public double InsAmount { get; set; }
        public int MarketNo { get; set; }
        public int StockType { get; set; }
        public double InsPrice { get; set; }
        public double InsBalance { get; set; }
        public int InsId { get; set; }
    }
}

namespace O.EquityCommon
{
    using O.BizCommon.EquityCache;
    using O.Common.GlobalContext;

    public static class InsCacheOperation
    {
        private static IClientCacheReader Reader => GContext.Get<IClientCacheReader>();
        public static void Ins2CacheAdd(EquityInsCache cache) { lock (Reader.Ins) Reader.Ins.Add(cache); }
        public static void InsStock2CacheAdd(EquityInsStockCache cache) { lock (Reader.InsStock) Reader.InsStock.Add(cache); }
    }
}
