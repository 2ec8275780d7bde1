/*
 * Lists either the assets or the combinations of the fund named by FundID, depending on the
 * operator's CombiEnable flag in the session, and switches the label to match. AssetId and ComboId
 * interpret the selected key. With combinations on, the key is a combination id, and the asset is
 * looked up in the combination cache. With combinations off, the key is the asset id and ComboId
 * is "0".
 */
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;

namespace O.BizControl.Block
{
    /// <summary>
    /// 单元下拉框：FundID 产品下的单元，操作员启用组合时为单元下的组合；Value 为单元或组合编号
    /// </summary>
    public class OComboAsset : OLabelComboBox
    {
        private string assetLabelText;

        public string AssetLabelText
        {
            get { return assetLabelText; }
            set { assetLabelText = value; LabelText = value; }
        }

        public string ComboLabelText { get; set; }

        public ComboFund ComboFund { get; set; }

        public string FundID { get; set; }

        public string MarketLimit { get; set; }

        public OperateRight OperateRight { get; set; }

        /// <summary>
        /// Read from the session on every use rather than stored, so all members follow the current
        /// setting.
        /// </summary>
        private static bool CombiEnable
        {
            get { return GContext.Get<IAppSession>().OperatorInfo.CombiEnable; }
        }

        /// <summary>
        /// 单元编号，未选中时为"0"
        /// </summary>
        public string AssetId
        {
            get
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return "0";
                }
                if (!CombiEnable)
                {
                    return Value;
                }
                // The key is parsed as a combination id, so it has to be numeric.
                return GContext.Get<IClientCacheReader>().Combi.GetPK(int.Parse(Value), false).AssetId.ToString();
            }
        }

        /// <summary>
        /// 组合编号，未启用组合或未选中时为"0"
        /// </summary>
        public string ComboId
        {
            get { return CombiEnable && !string.IsNullOrEmpty(Value) ? Value : "0"; }
        }

        /// <summary>
        /// 按产品重新加载，未选中时选中第一个
        /// </summary>
        public void RefreshData()
        {
            IClientCacheReader cache = GContext.Get<IClientCacheReader>();
            // FundID must be empty or numeric. Empty gives 0, which matches only rows whose fund
            // id is 0.
            int fundId = string.IsNullOrEmpty(FundID) ? 0 : int.Parse(FundID);
            // The label is reset on every refresh, so with combinations on, the text set through
            // AssetLabelText is replaced by ComboLabelText here.
            LabelText = CombiEnable ? ComboLabelText : AssetLabelText;
            SetItems(CombiEnable
                ? cache.Combi.GetAll().Where(x => x.FundId == fundId).Select(x => new KeyValuePair<string, string>(x.CombiId.ToString(), x.CombiName))
                : cache.Asset.GetAll().Where(x => x.FundId == fundId).Select(x => new KeyValuePair<string, string>(x.AssetId.ToString(), x.AssetName)));
            if (ItemIndex < 0)
            {
                ItemIndex = 0;
            }
        }
    }
}
