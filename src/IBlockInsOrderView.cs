using System;
using System.Collections.Generic;
using O.BizCommon.H5Service;
using O.EquityCommon;

namespace O.BizControl.Block
{
    /// <summary>
    /// View side of the block-trade order screen. OrderRiskConfirm and AvailableWarning return the
    /// user's choice, and callers read that bool to decide whether to go on.
    /// </summary>
    public interface IBlockInsOrderView
    {
        /// <summary>
        /// 报价结果
        /// </summary>
        /// <param name="args"></param>
        void OrderResult(BlockInsOut args);

        /// <summary>
        /// 风控结果
        /// </summary>
        bool OrderRiskConfirm(List<RuleInfo> args);
        /// <summary>
        /// 配售可用提示
        /// </summary>
        /// <param name="args"></param>
        bool AvailableWarning(string args);
        void FailHandle(Exception exception);
        void AsyncOnload();
    }
}
