/*
 * Groups the instruction results and risk-check results of one submission; both lists stay null
 * until assigned.
 */
using System.Collections.Generic;

namespace O.BizControl.Block
{
    public class BlockInsOutput
    {
        /// <summary>
        /// 指令返回
        /// </summary>
        public List<BlockInsOutDetail> LstOrderOut { get; set; }

        /// <summary>
        /// 风控返回
        /// </summary>
        public List<RiskOut> LstRiskOut { get; set; }
    }
}
