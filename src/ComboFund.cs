/*
 * Lists the client cache's funds as items keyed by the fund id's text and shown by fund name.
 * FundID returns the selected key, and RefreshData reloads the list and falls back to index 0 when
 * nothing is selected.
 */
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;

namespace O.BizControl.Block
{
    /// <summary>
    /// 产品下拉框：当前操作员的产品，Value 与 FundID 均为产品编号
    /// </summary>
    public class ComboFund : OLabelComboBox
    {
        public string CompanyID { get; set; }

        public string MarketLimit { get; set; }

        public OperateRight OperateRight { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        public string FundID
        {
            get { return Value; }
        }

        /// <summary>
        /// 重新加载产品，未选中时选中第一个
        /// </summary>
        public void RefreshData()
        {
            SetItems(GContext.Get<IClientCacheReader>().Fund.GetAll().Select(x => new KeyValuePair<string, string>(x.FundId.ToString(), x.FundName)));
            if (ItemIndex < 0)
            {
                ItemIndex = 0;
            }
        }
    }
}
