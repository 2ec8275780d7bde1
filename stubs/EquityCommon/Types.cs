// Stand-in for the client's framework (O.EquityCommon): small data types, enums and constants of the order panels.
using System.Drawing;

namespace O.EquityCommon
{
    public class AvailableShow
    {
        public string CrileText { get; set; }
        public string Value { get; set; }
        public Color CrileTextColor { get; set; }
        public Color ValueColor { get; set; }
    }

    public class RuleInfo
    {
        public int AssetID { get; set; }
        public double CalcValue { get; set; }
        public int CombiID { get; set; }
        public string CompareDirection { get; set; }
        public double EntrustAmount { get; set; }
        public int EntrustDirection { get; set; }
        public double EntrustPrice { get; set; }
        public int FundID { get; set; }
        public int MarketNo { get; set; }
        public string Remark { get; set; }
        public string ReportCode { get; set; }
        public int RiskSerialNo { get; set; }
        public int RuleID { get; set; }
        public string RuleSummary { get; set; }
        public int RuleType { get; set; }
        public double SetValue { get; set; }
        public int WarnOperation { get; set; }
        public string EntrustAmountUnit { get; set; }
        public string EntrustPriceUnit { get; set; }
        public string EntrustPriceCurrencyNo { get; set; }
        public int DisplayUnit { get; set; }
    }

    public enum TriggerRuleSource { OrderPanel }
    public enum DirectionsEnum { Bid, BidCover, Offer, OfferCover }
    public enum BondCacheType { _0_标准, SH_BLOCK_BOND }
    public enum MarketNoType { 上海 = 1, 深圳 = 2 }
    public enum SpotTradePlatform { 上海现货 = 2, 深圳现货 = 5 }
    public enum StockNumberMode { A8WithUnique1 }

    // Balance calculation modes of a business setting (InsBusinessEntity.BalanceCalcMode).
    public static class BalanceCalcModeEnum
    {
        public const string ByCount = "1";
        public const string Fixed200 = "2";
        public const string Bond = "3";
    }

    public static class InsConst
    {
        public const string TABLE_CELL_EMPTY = "--";
        public const string NUMBER_FORMAT_PRICE = "N3";
        public const string NUMBER_FORMAT_PERCENT = "P2";
        public const string MONEY_NUMBER_FORMAT = "N2";
    }

    public static class OGlobalDefine
    {
        public const string OPERATOR_CTRL_TRADER = "1";
        public const int STOCK_TYPE_KZZ = 27;
        public const string INS_DIRECTION_SELL_LEND_DOUBLE = ",10,";
        public const string INS_JCBLOCK_DIRECTION = ",1,2,3,4,10,";
        public const int EntDirection_SELLUNCASH = 2;
        public const int EntDirection_SELLUNCASH_TIME = 1;
        public const string BOND_PRICE_TYPE = "委托";
        public const string BUSSINES_MARKETCODE_SENDORDER = "2";
        public const string UNIT = "元";
    }
}
