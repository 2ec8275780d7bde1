// Stand-in for the client's framework (O.BizCommon.Cache): the client caches of the basic data, read from the back office data.
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace O.BizCommon.Cache
{
    public interface ICacheEntity { bool IsNull(); }
    public interface ICacheReader<T> { List<T> GetAll(); }
    public interface ICacheInfo { void RefreshFromServer(); }

    public interface IStockCache : ICacheEntity { int MarketNo { get; } string ReportCode { get; } string StockName { get; } int StockType { get; } }
    public interface IStockQueryCache : ICacheEntity { char AssetType { get; } }
    public interface IFundCache : ICacheEntity { int FundId { get; } string FundName { get; } }
    public interface IAssetCache : ICacheEntity { int AssetId { get; } int FundId { get; } string AssetName { get; } }
    public interface ICombiCache : ICacheEntity { int CombiId { get; } int AssetId { get; } int FundId { get; } string CombiName { get; } }
    public interface IMarketCache : ICacheEntity { int MarketNo { get; } string MarketName { get; } }
    public interface ITradeRivalLinkmanCache { string PhoneNo { get; } string Linkman { get; } }
    public interface IOperatorCache { int OperatorNo { get; } string OperatorName { get; } string CombiIds { get; } }

    public interface IClientCacheReader
    {
        StockReader Stock { get; }
        SysParamReader SysParamValue { get; }
        FundReader Fund { get; }
        AssetReader Asset { get; }
        CombiReader Combi { get; }
        MarketReader Market { get; }
        StockQueryReader StockQuery { get; }
        StockTypeDefineReader StockTypeDefine { get; }
        TradeRivalLinkmanReader TradeRivalLinkman { get; }
        EntrustDirectionDefineReader EntrustDirectionDefine { get; }
        OperatorReader Operator { get; }
    }

    public class ClientCacheReader : IClientCacheReader
    {
        public StockReader Stock { get; } = new StockReader();
        public SysParamReader SysParamValue { get; } = new SysParamReader();
        public FundReader Fund { get; } = new FundReader();
        public AssetReader Asset { get; } = new AssetReader();
        public CombiReader Combi { get; } = new CombiReader();
        public MarketReader Market { get; } = new MarketReader();
        public StockQueryReader StockQuery { get; } = new StockQueryReader();
        public StockTypeDefineReader StockTypeDefine { get; } = new StockTypeDefineReader();
        public TradeRivalLinkmanReader TradeRivalLinkman { get; } = new TradeRivalLinkmanReader();
        public EntrustDirectionDefineReader EntrustDirectionDefine { get; } = new EntrustDirectionDefineReader();
        public OperatorReader Operator { get; } = new OperatorReader();
    }

    // The bool argument of GetPK (ask the server when missing) changes nothing here: every row is already loaded.
    public class StockReader : ICacheReader<IStockCache>
    {
        public List<IStockCache> GetAll() => BackOffice.Data.Stocks.ToList<IStockCache>();
        public IStockCache GetPK(string reportCode, int marketNo) => BackOffice.Data.Stocks.FirstOrDefault(s => s.ReportCode == reportCode && s.MarketNo == marketNo);
        public IStockCache GetPK(string reportCode, int marketNo, bool request) => GetPK(reportCode, marketNo) ?? Row.Null<StockRow>();
    }

    public class StockQueryReader
    {
        public IStockQueryCache GetPK(int marketNo, string reportCode, bool request) =>
            BackOffice.Data.Stocks.FirstOrDefault(s => s.ReportCode == reportCode && s.MarketNo == marketNo) ?? Row.Null<StockRow>();
    }

    public class SysParamReader
    {
        public SysParamRow GetPK(int paramId, bool request) => BackOffice.Data.SysParams.FirstOrDefault(p => p.ParamId == paramId);
    }

    public class FundReader : ICacheReader<IFundCache>
    {
        public List<IFundCache> GetAll() => BackOffice.Data.Funds.ToList<IFundCache>();
        public IFundCache GetPK(int fundId, bool request) => BackOffice.Data.Funds.FirstOrDefault(f => f.FundId == fundId) ?? Row.Null<FundRow>();
    }

    public class AssetReader : ICacheReader<IAssetCache>
    {
        public List<IAssetCache> GetAll() => BackOffice.Data.Assets.ToList<IAssetCache>();
        public IAssetCache GetPK(int assetId, bool request) => BackOffice.Data.Assets.FirstOrDefault(a => a.AssetId == assetId) ?? Row.Null<AssetRow>();
    }

    public class CombiReader : ICacheReader<ICombiCache>
    {
        public List<ICombiCache> GetAll() => BackOffice.Data.Combis.ToList<ICombiCache>();
        public ICombiCache GetPK(int combiId, bool request) => BackOffice.Data.Combis.FirstOrDefault(c => c.CombiId == combiId) ?? Row.Null<CombiRow>();
    }

    public class MarketReader
    {
        public IMarketCache GetPK(int marketNo, bool request) => BackOffice.Data.Markets.FirstOrDefault(m => m.MarketNo == marketNo) ?? Row.Null<MarketRow>();
    }

    public class StockTypeDefineReader
    {
        public StockTypeRow GetPK(int stockType, bool request) => BackOffice.Data.StockTypes.FirstOrDefault(t => t.StockType == stockType);
    }

    public class TradeRivalLinkmanReader
    {
        public ITradeRivalLinkmanCache GetPK(int linkmanNo, bool request) => BackOffice.Data.Linkmen.FirstOrDefault(l => l.LinkmanNo == linkmanNo) ?? Row.Null<LinkmanRow>();
    }

    public class EntrustDirectionDefineReader
    {
        public DirectionRow GetPK(int direction, bool request) => BackOffice.Data.Directions.FirstOrDefault(d => d.EntrustDirection == direction);
    }

    public class OperatorReader : ICacheReader<IOperatorCache>
    {
        public List<IOperatorCache> GetAll() => BackOffice.Data.Operators.ToList<IOperatorCache>();
    }
}
