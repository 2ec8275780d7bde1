using System;

namespace O.BizControl.Block
{
    /// <summary>
    /// 选中资产的事件参数
    /// </summary>
    public class AssetEventArgs : EventArgs
    {
        /// <summary>
        /// 资产Id
        /// </summary>
        private int assetId;

        /// <summary>
        /// 资产Id
        /// </summary>
        public int AssetId { get => assetId; set => assetId = value; }

        /// <summary>
        /// 组合Id
        /// </summary>
        private int combiId;

        /// <summary>
        /// 组合Id
        /// </summary>
        public int CombiId { get => combiId; set => combiId = value; }
    }
}
