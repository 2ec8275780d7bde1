using O.BizCommon.Cache;
using System;

namespace O.BizControl.Block
{
    /// <summary>
    /// 双击事件参数
    /// </summary>
    public class DoubleClickEventArgs : EventArgs
    {
        /// <summary>
        /// 证券缓存
        /// </summary>
        private IStockCache stockCache;

        /// <summary>
        /// 证券缓存
        /// </summary>
        public IStockCache StockCache { get => stockCache; set => stockCache = value; }
    }
}
