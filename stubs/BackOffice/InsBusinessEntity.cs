// Stand-in for the client's framework (O.EquityCommon): one block-trade business setting per market, platform, stock type and direction.
namespace O.EquityCommon
{
    public class InsBusinessEntity
    {
        public int MarketNo { get; set; }
        public int TradePlatform { get; set; }
        public int StockType { get; set; }
        public int EntrustDirection { get; set; }
        public string BalanceCalcMode { get; set; }
        public int EnabledInfoMode { get; set; }
        public long MinVolume { get; set; }
        public string NumUnit { get; set; }
        public string PriceInputCaption { get; set; }
        public double PriceInterval { get; set; }
        public bool SupportUnlimitedPrice { get; set; }
        public string TargetTypeList { get; set; }
    }
}
