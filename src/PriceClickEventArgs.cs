using System;

namespace O.BizControl.Block
{
    /// <summary>
    /// 点击价格事件参数
    /// </summary>
    public class PriceClickEventArgs : EventArgs
    {
        /// <summary>
        /// 构建价格点击事件参数
        /// </summary>
        /// <param name="price"></param>
        /// <param name="stockCode"></param>
        /// <param name="marketNo"></param>
        public PriceClickEventArgs(double price, string stockCode, int marketNo)
        {
            // Values are set only here, and the private setters keep them fixed for every handler
            // receiving the same event.
            Price = price;
            StockCode = stockCode;
            MarketNo = marketNo;
        }

        /// <summary>
        /// 价格
        /// </summary>
        public double Price { get; private set; }

        /// <summary>
        /// 证券代码
        /// </summary>
        public string StockCode { get; private set; }

        /// <summary>
        /// 市场编号
        /// </summary>
        public int MarketNo { get; private set; }
    }
}
