using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizCommon.H5Service;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.EquityCommon;


namespace O.BizControl.Block
{
    /// <summary>
    /// Presenter for the block-trade order screen. It is internal, so only this assembly supplies
    /// or calls it. Dates such as settleDate, currentDate and the result of GetNextTradeDate are
    /// passed as plain ints, and the caller is expected to keep one date format throughout.
    /// </summary>
    internal interface IBlockInsOrderPresenter
    {
        /// <summary>
        /// 获取履约金利息
        /// </summary>
        /// <param name="baseForm"></param>
        /// <param name="reportCode"></param>
        /// <param name="marketNo"></param>
        /// <param name="settleDate"></param>
        /// <returns></returns>
        double GetAssureInterest(Form baseForm, string reportCode, int marketNo, int settleDate);
        /// <summary>
        /// 获取大宗交易中股票的回购日期，一年365天,179天或转股日期
        /// </summary>
        /// <returns></returns>
        BuyBackDate GetBuyBackDate(string stockCode, int marketNo);
        /// <summary>
        /// 获取购回可用数量
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        EnAmountOut GetAvailbleAmount(EnAmountIn args);
        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="args"></param>
        void Order(SingleInsOrderEntity args);
        /// <summary>
        /// 获取交易日
        /// </summary>
        /// <returns></returns>
        int GetNextTradeDate(int currentDate, int n);
        /// <summary>
        /// 页面初始化主推信息查询
        /// </summary>
        void AsyncOnload();
        /// <summary>
        /// 保存对手信息
        /// </summary>
        void OpponentRecordSave(BlockOpponentRecordEntity args);
    }
}
