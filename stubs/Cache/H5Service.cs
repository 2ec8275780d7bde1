// Stand-in for the client's framework (O.BizCommon.H5Service): quote snapshots, read from the back office quotes.
using System;
using System.Linq;
using Stubs;

namespace O.BizCommon.H5Service
{
    public enum ProxyQuotationType { Level_10, PositionBlock }

    public interface IQuotationCache
    {
        bool Valid { get; }
        double LastPrice { get; }
        double PreClosePrice { get; }
        double UplimitedPrice { get; }
        double DownlimitedPrice { get; }
        double PriceChangeRatio { get; }
        string TradeStatusH5 { get; }
        string TradeStatusText { get; }
        void RefreshAccessTime();
    }

    public interface IH5Service
    {
        IQuotationCache GetSnapShot(string stockCode, int marketNo);
        IQuotationCache GetSnapShot(string stockCode, int marketNo, bool requiredValid);
        IQuotationCache GetSnapShot(string stockCode, int marketNo, bool requiredValid, ProxyQuotationType type, bool subscribe);
    }

    public class H5Service : IH5Service
    {
        public IQuotationCache GetSnapShot(string stockCode, int marketNo) => GetSnapShot(stockCode, marketNo, true);
        public IQuotationCache GetSnapShot(string stockCode, int marketNo, bool requiredValid) =>
            GetSnapShot(stockCode, marketNo, requiredValid, ProxyQuotationType.Level_10, false);

        // A security without a quote gives a snapshot with Valid false, zero prices and empty status.
        public IQuotationCache GetSnapShot(string stockCode, int marketNo, bool requiredValid, ProxyQuotationType type, bool subscribe) =>
            new Snapshot(BackOffice.Data.Quotes.FirstOrDefault(q => q.ReportCode == stockCode && q.MarketNo == marketNo));

        private class Snapshot : IQuotationCache
        {
            private readonly QuoteRow quote;
            public Snapshot(QuoteRow quote) { this.quote = quote; }
            public DateTime AccessTime { get; private set; } = DateTime.Now;
            public bool Valid => quote != null;
            public double LastPrice => quote?.LastPrice ?? 0;
            public double PreClosePrice => quote?.PreClosePrice ?? 0;
            public double UplimitedPrice => quote?.UplimitedPrice ?? 0;
            public double DownlimitedPrice => quote?.DownlimitedPrice ?? 0;
            public double PriceChangeRatio => PreClosePrice == 0 ? 0 : (LastPrice - PreClosePrice) / PreClosePrice * 100;
            public string TradeStatusH5 => quote?.TradeStatusH5 ?? "";
            public string TradeStatusText => quote?.TradeStatusText ?? "";
            public void RefreshAccessTime() => AccessTime = DateTime.Now;
        }
    }
}
