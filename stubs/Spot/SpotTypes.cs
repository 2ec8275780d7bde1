// Stand-in for the client's framework (O.BizControl.Spot): quote-panel click arguments and the fund-info bar's model.
using System;
using System.Linq;

namespace O.BizControl.Spot
{
    public enum PriceTypeEnum { B1, S1 }

    public class QuotationChangeEventArgs : EventArgs
    {
        public QuotationChangeEventArgs() { }
        public QuotationChangeEventArgs(PriceTypeEnum priceType, decimal price) { PriceType = priceType; Price = price; }
        public PriceTypeEnum PriceType { get; set; }
        public decimal Price { get; set; }
    }

    public class NumClickEventArgs : EventArgs
    {
        public NumClickEventArgs() { }
        public NumClickEventArgs(long number) { Number = number; }
        public long Number { get; set; }
    }

    // The fund-info bar's data: the available cash and net value of one asset, reloaded by Refresh.
    public class ShSzInsFundInfoModel
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public double AvailableCash { get; private set; }
        public double AssetNetValue { get; private set; }
        public event EventHandler Refreshed;

        public void Refresh()
        {
            var cash = Stubs.BackOffice.Data?.Cash.FirstOrDefault(c => c.FundId == FundId && c.AssetId == AssetId);
            AvailableCash = cash?.T0CashAvailableValue ?? 0;
            AssetNetValue = cash?.AssetNetValue ?? 0;
            Refreshed?.Invoke(this, EventArgs.Empty);
        }
    }
}
