using System;

namespace O.BizControl.Block
{
    /// <summary>
    /// 订阅实时行情的事件参数
    /// </summary>
    public class SubscribeEventArgs : EventArgs
    {
        /// <summary>
        /// 证券代码
        /// </summary>
        private string stockCode;

        /// <summary>
        /// 证券代码
        /// </summary>
        public string StockCode { get => stockCode; set => stockCode = value; }

        /// <summary>
        /// 市场编号
        /// </summary>
        private int marketNo;

        /// <summary>
        /// 市场编号
        /// </summary>
        public int MarketNo { get => marketNo; set => marketNo = value; }

        /// <summary>
        /// 格式化参数
        /// </summary>
        private string formatting;

        /// <summary>
        /// 格式化参数
        /// </summary>
        public string Formatting { get => formatting; set => formatting = value; }
    }
}
