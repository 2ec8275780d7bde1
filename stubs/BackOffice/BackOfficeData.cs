// Stand-in for the back office: its data, loaded from data/BackOffice.xml with XmlSerializer.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using O.BizCommon.Cache;
using O.BizCommon.EquityCache;
using O.EquityCommon;

namespace Stubs
{
    public class BackOfficeData
    {
        public int BizDate { get; set; }
        public int CompanyId { get; set; }
        public int OperatorNo { get; set; }
        public bool CombiEnable { get; set; }
        public List<int> Holidays { get; set; } = new List<int>();
        public List<MarketRow> Markets { get; set; } = new List<MarketRow>();
        public List<StockTypeRow> StockTypes { get; set; } = new List<StockTypeRow>();
        public List<StockRow> Stocks { get; set; } = new List<StockRow>();
        public List<BondRow> Bonds { get; set; } = new List<BondRow>();
        public List<FundRow> Funds { get; set; } = new List<FundRow>();
        public List<AssetRow> Assets { get; set; } = new List<AssetRow>();
        public List<CombiRow> Combis { get; set; } = new List<CombiRow>();
        public List<OperatorRow> Operators { get; set; } = new List<OperatorRow>();
        public List<RivalRow> Rivals { get; set; } = new List<RivalRow>();
        public List<LinkmanRow> Linkmen { get; set; } = new List<LinkmanRow>();
        public List<DirectionRow> Directions { get; set; } = new List<DirectionRow>();
        public List<InsBusinessEntity> BlockBusiness { get; set; } = new List<InsBusinessEntity>();
        public List<StockTypeBusinessRow> StockTypeBusiness { get; set; } = new List<StockTypeBusinessRow>();
        public List<PositionRow> Positions { get; set; } = new List<PositionRow>();
        public List<CashRow> Cash { get; set; } = new List<CashRow>();
        public List<QuoteRow> Quotes { get; set; } = new List<QuoteRow>();
        public List<SysParamRow> SysParams { get; set; } = new List<SysParamRow>();
        public List<RiskRuleRow> RiskRules { get; set; } = new List<RiskRuleRow>();
    }

    // Base of every row: the cache entity part (a null object stands for a missing row).
    public abstract class Row
    {
        private bool isNull;
        [XmlIgnore] public DateTime AccessTime { get; private set; }
        public bool IsNull() => isNull;
        public void RefreshAccessTime() => AccessTime = DateTime.Now;
        public static T Null<T>() where T : Row, new() { var row = new T(); ((Row)row).isNull = true; return row; }
        public T Copy<T>() where T : Row => (T)MemberwiseClone();
    }

    public class MarketRow : Row, IMarketCache { public int MarketNo { get; set; } public string MarketName { get; set; } }
    public class StockTypeRow : Row { public int StockType { get; set; } public string StocktypeName { get; set; } }

    public class StockRow : Row, IStockCache, IStockQueryCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public string StockName { get; set; }
        public int StockType { get; set; }
        [XmlIgnore] public char AssetType { get; set; }
        [XmlElement("AssetType")] public string AssetTypeText { get => AssetType.ToString(); set => AssetType = BackOffice.ToChar(value); }
        public int BuyBackDays { get; set; }
    }

    public class BondRow : Row, IBondCache, IFixedBondCache, IShszFixedStockCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public bool IsNetPriceTrade { get; set; }
        public double CouponRate { get; set; }
        public int LastCouponDate { get; set; }
        public double BondInterest => BackOffice.AccruedInterest(ReportCode, MarketNo, BackOffice.Data.BizDate);
        [XmlIgnore] public char ConvertibleFlag { get; set; }
        [XmlElement("ConvertibleFlag")] public string ConvertibleFlagText { get => ConvertibleFlag.ToString(); set => ConvertibleFlag = BackOffice.ToChar(value); }
    }

    public class FundRow : Row, IFundCache { public int FundId { get; set; } public string FundName { get; set; } }
    public class AssetRow : Row, IAssetCache { public int AssetId { get; set; } public int FundId { get; set; } public string AssetName { get; set; } }
    public class CombiRow : Row, ICombiCache { public int CombiId { get; set; } public int AssetId { get; set; } public int FundId { get; set; } public string CombiName { get; set; } }
    public class OperatorRow : Row, IOperatorCache { public int OperatorNo { get; set; } public string OperatorName { get; set; } public string CombiIds { get; set; } }
    public class RivalRow : Row { public int TradeRivalNo { get; set; } public string RivalName { get; set; } }
    public class LinkmanRow : Row, ITradeRivalLinkmanCache { public int LinkmanNo { get; set; } public int TradeRivalNo { get; set; } public string Linkman { get; set; } public string PhoneNo { get; set; } }
    public class DirectionRow : Row { public int EntrustDirection { get; set; } public string EntrustDirectionName { get; set; } }

    public class StockTypeBusinessRow : Row, ISpotTradeStockTypeCache
    {
        public int MarketNo { get; set; }
        public int TradePlatform { get; set; }
        public int StockType { get; set; }
        public string PriceUnit { get; set; }
        public string QuotationFormat { get; set; }
        public int ClickEntrustDirection { get; set; }
    }

    public class PositionRow : Row, ISpotPositionCache
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public int MarketNo { get; set; }
        public string ReportCode { get; set; }
        [XmlIgnore] public char InvestType { get; set; }
        [XmlElement("InvestType")] public string InvestTypeText { get => InvestType.ToString(); set => InvestType = BackOffice.ToChar(value); }
        public double CurrentAmount { get; set; }
        public double BeginAmount { get; set; }
        public double OriginalRealCost { get; set; }
        public double OriginalInterestCost { get; set; }
        public double OriginalRealProfit { get; set; }
        public double OriginalInterestProfit { get; set; }
    }

    public class CashRow : Row, IShszCashCache { public int FundId { get; set; } public int AssetId { get; set; } public double T0CashAvailableValue { get; set; } public double AssetNetValue { get; set; } }

    public class QuoteRow
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public double LastPrice { get; set; }
        public double PreClosePrice { get; set; }
        public double UplimitedPrice { get; set; }
        public double DownlimitedPrice { get; set; }
        public string TradeStatusH5 { get; set; }
        public string TradeStatusText { get; set; }
    }

    public class SysParamRow : Row { public int ParamId { get; set; } public string ParamValue { get; set; } }

    // A risk rule triggers when the instruction's value (Balance = amount × price, or Amount) compared by CompareDirection
    // (1 greater than, 2 less than) with SetValue holds; FundId 0 = every fund.
    public class RiskRuleRow
    {
        public int RuleId { get; set; }
        public int FundId { get; set; }
        public string Measure { get; set; }
        public int CompareDirection { get; set; }
        public double SetValue { get; set; }
        public int RuleType { get; set; }
        public string RuleTypeName { get; set; }
        public string RuleSummary { get; set; }
        public string RemarkShort { get; set; }
        public int WarnLevel { get; set; }
        public int WarnOperation { get; set; }
        public int ControlLayer { get; set; }
        public int DisplayUnit { get; set; }
    }
}
