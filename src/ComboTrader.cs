/*
 * Lists the client cache's operators, keyed by operator number and shown by name. The list is
 * rebuilt whenever ExcludeOperator or CombiID is set, and once when the control is created outside
 * design mode.
 */
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.Common.Public;

namespace O.BizControl.Block
{
    /// <summary>
    /// 交易员下拉框：除 ExcludeOperator 外的交易员，设置 CombiID 时只列出可交易该组合的交易员
    /// </summary>
    public class ComboTrader : OLabelComboBox
    {
        private string excludeOperator = string.Empty;
        private string combiID = string.Empty;

        public string ExcludeOperator
        {
            get { return excludeOperator; }
            set { excludeOperator = value; RefreshData(); }
        }

        public string CombiID
        {
            get { return combiID; }
            set { combiID = value; RefreshData(); }
        }

        /// <summary>
        /// 选中的交易员编号，未选中时为0
        /// </summary>
        public int OperatorNo
        {
            get { return string.IsNullOrEmpty(Value) ? 0 : int.Parse(Value); }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!FormHelper.IsDesignMode())
            {
                RefreshData();
            }
        }

        private void RefreshData()
        {
            // An empty or "0" CombiID lists every trader. Otherwise a trader with no CombiIds is
            // kept, and one with CombiIds is kept only if the list contains ",id,". For example,
            // ",3,7," matches CombiID 7 but not 17. ExcludeOperator is compared with the operator
            // number as text.
            bool allCombi = string.IsNullOrEmpty(combiID) || combiID == "0";
            SetItems(GContext.Get<IClientCacheReader>().Operator.GetAll()
                .Where(x => x.OperatorNo.ToString() != excludeOperator && (allCombi || string.IsNullOrEmpty(x.CombiIds) || x.CombiIds.Contains("," + combiID + ",")))
                .Select(x => new KeyValuePair<string, string>(x.OperatorNo.ToString(), x.OperatorName)));
        }
    }
}
