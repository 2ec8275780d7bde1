/*
 * Backs a block-instruction order form with a presenter and its small data types. The lookups for
 * pledge interest, buy-back dates, available amount and next trade date call BlockDataService
 * synchronously. Except for the trade-date lookup, they report a failure and return a default
 * value. Ordering, loading and saving opponent records run on an AsyncManager, and each stops a
 * still-running call of the same method before starting again. An order is converted into a
 * one-element request and submitted with view callbacks. The first result is stored in the
 * instruction caches only when its error number is zero, and then passed to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.Cache;
using O.BizCommon.EquityCache;
using O.Common.GlobalContext;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.Common.Public;
using O.EquityCommon;
using O.Common.Thread;
using O.Common.LogicServiceEQ;
using O.Common.LogicService;

namespace O.BizControl.Block
{
    /// <summary>
    /// Input for GetAvailbleAmount, passed unchanged to the service's GetEnAmount.
    /// </summary>
    public class EnAmountIn
    {
        /// <summary>
        /// 交易公司号
        /// </summary>
        public int CompanyNo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public int OperatorNo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 基金编号
        /// </summary>
        public int FundId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 资产编号
        /// </summary>
        public int AssetId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 组合编号
        /// </summary>
        public int CombiId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 市场号
        /// </summary>
        public int MarketNo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// 证券代码
        /// </summary>
        public string ReportCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// 委托方向
        /// </summary>
        public int EntrustDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public double Price { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    /// <summary>
    /// Result of GetAvailbleAmount. When the lookup fails, the fallback carries AvailableAmount 0,
    /// the request's MarketNo, an empty StockCodeEx and CombiId left at 0.
    /// </summary>
    public class EnAmountOut
    {
        public string StockCodeEx { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int MarketNo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public long AvailableAmount { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int CombiId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    /// <summary>
    /// Returned by GetBuyBackDate. When the lookup fails, both dates stay at default(DateTime),
    /// which is DateTime.MinValue.
    /// </summary>
    public class BuyBackDate
    {
        public DateTime RealBuyDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public DateTime BackTranDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }

    /// <summary>
    /// Reduced form of the first order-result detail that is reported to the view. ErrorNo decides
    /// whether AddInsCache stores the instruction.
    /// </summary>
    public class BlockInsOut
    {
        public int InsId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int InsBatchSerialNo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public char InsStatus { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int ErrorNo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ErrorInfo { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
    


    public class BlockInsOrderPresenter : IBlockInsOrderPresenter
    {
        /// <summary>
        /// The local view
        /// </summary>
        private IBlockInsOrderView localView;

        /// <summary>
        /// The local async
        /// </summary>
        private AsyncManager localAsync;

        /// <summary>
        /// The local service
        /// </summary>
        private BlockDataService localService;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockInsOrderPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockInsOrderPresenter(IBlockInsOrderView view)
        {
            this.localView = view;
            // FailHandle receives errors from the background tasks, and GetBuyBackDate and
            // GetAvailbleAmount also call it directly.
            this.localAsync = new AsyncManager(this.localView.FailHandle);
            // The instance service serves the lookups, while the order path calls static
            // BlockDataService methods.
            this.localService = new BlockDataService();
        }


        /// <summary>
        /// 获取质押利息
        /// </summary>
        /// <param name="baseForm">出错时提示的窗体</param>
        /// <param name="reportCode">证券代码</param>
        /// <param name="marketNo">证券市场</param>
        /// <param name="settleDate">业务到期日</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAssureInterest(Form baseForm, string reportCode, int marketNo, int settleDate)
        {
            // On failure the exception is shown in a message box owned by baseForm and 0 is
            // returned instead of rethrowing.
            try
            {
                //查询
                return this.localService.GetAssureInterest(reportCode, marketNo, settleDate);
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(baseForm, ex, false);
                return 0;
            }
        }

        /// <summary>
        /// 获取补充质押协议的购回日期
        /// </summary>
        /// <param name="stockCode">证券代码</param>
        /// <param name="marketNo">证券市场</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        BuyBackDate IBlockInsOrderPresenter.GetBuyBackDate(string stockCode, int marketNo)
        {
            try
            {
                return this.localService.GetBuyBackDate(stockCode, marketNo);
            }
            catch (Exception ex)
            {
                // The failure is reported by calling FailHandle directly on the calling thread,
                // not through CallView.
                this.localView.FailHandle(new OException("获取补充质押协议失败。", ex, false));
                return new BuyBackDate();
            }
        }

        /// <summary>
        /// 获取券能用数量
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnAmountOut GetAvailbleAmount(EnAmountIn args)
        {
            try
            {
                return this.localService.GetEnAmount(args);
            }
            catch (Exception ex)
            {
                this.localView.FailHandle(new OException("获取可用数量失败。", ex, false));
                // The fallback result reports zero availability, so the caller still gets a usable
                // object.
                return new EnAmountOut() { AvailableAmount = 0, MarketNo = args.MarketNo, StockCodeEx = string.Empty };
            }
        }

        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IBlockInsOrderPresenter.Order(SingleInsOrderEntity args)
        {
            // A new order stops an order task still reported as running before it starts the
            // replacement.
            if (this.localAsync.IsRunning<SingleInsOrderEntity>(this.BlockInsOrder))
                this.localAsync.StopInvoke<SingleInsOrderEntity>(this.BlockInsOrder);
            this.localAsync.BeginInvoke(this.BlockInsOrder, args);
        }

        /// <summary>
        /// Gets the next trade date.
        /// </summary>
        /// <param name="currentDate">指定日期</param>
        /// <param name="n">下n个交易日</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int IBlockInsOrderPresenter.GetNextTradeDate(int currentDate, int n)
        {
            // There is no try block here, so service exceptions reach the caller.
            return this.localService.GetNextTradeDate(currentDate, n);
        }

        /// <summary>
        /// Asyncs the onload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IBlockInsOrderPresenter.AsyncOnload()
        {
            // Loading restarts the same way: a still-running OnLoadView is stopped before a new
            // one begins.
            if (this.localAsync.IsRunning(this.OnLoadView))
                this.localAsync.StopInvoke(this.OnLoadView);
            this.localAsync.BeginInvoke(this.OnLoadView);
        }



        /// <summary>
        /// 异步实际执行下单
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="args">The args.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BlockInsOrder(AsyncContext context, SingleInsOrderEntity args)
        {
            // Both cache entries are built from args before submission but are stored only after a
            // successful result.
            EquityInsCache ins2Cache = this.GetInsCache(args);
            EquityInsStockCache insStock2Cache = this.GetInsStockCache(args);
            // This is the only stop check. Once the order is submitted, a result that comes back
            // is cached and reported regardless of later stop requests.
            if (context.NeedStop)
                return;

            try
            {
                // The initial instance is replaced in both branches below.
                BlockInsOutput blockInsResult = new BlockInsOutput();

            

                // Direction 10 uses the bond-to-stock submission, which takes only the
                // risk-confirm callback. Any other direction also passes the view's
                // AvailableWarning callback.
                if (args.EntrustDirection == 10)
                {
                    // Stock id 1 matches InsStockId = 1 in GetInsStockCache, so the cached stock
                    // entry lines up with the submitted one.
                    List<BlockInsIn> InsIn = this.ConvertOrderIn(args, 1);
                    blockInsResult = BlockDataService.BlockBondToStockInsOrder(InsIn, el =>
                    {
                        // The view's confirmation method is called directly inside the lambda, not
                        // through CallView.
                        return this.localView.OrderRiskConfirm(el);
                    });       
                }
                else
                {
                    List<BlockInsIn> InsIn = this.ConvertOrderIn(args, 1);
                    blockInsResult = BlockDataService.BlockInsOrder(InsIn, el =>
                    {
                        return this.localView.OrderRiskConfirm(el);
                    }, em =>
                    {
                        return this.localView.AvailableWarning(em);
                    });
                }


                // A null result, a null list or an empty list ends the task quietly. Nothing is
                // cached and OrderResult is not called.
                if (blockInsResult == null || blockInsResult.LstOrderOut == null || blockInsResult.LstOrderOut.Count == 0)
                    return;
                
                // Only the first detail is used, which matches the one-element request built by
                // ConvertOrderIn.
                BlockInsOut resultHandle = this.ConvertInsOut(blockInsResult.LstOrderOut[0]);
                this.AddInsCache(ins2Cache, insStock2Cache, resultHandle, args.InsPriority);
                this.localAsync.CallView(this.localView.OrderResult, resultHandle);
            }
            catch (Exception ex)
            {
                // Unlike the other error paths in this class, this OException is built with true
                // as its third argument.
                this.localAsync.CallView(
                    this.localView.FailHandle,
                    new OException(Properties.Resources.InsOrderError, ex, true) as Exception);
            }
        }

        /// <summary>
        /// Gets the ins cache.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EquityInsCache GetInsCache(SingleInsOrderEntity args)
        {
            // The instruction entry leaves InsId, InsStatus, InsBatchSerialNo and InsPriority
            // empty until AddInsCache fills them from the result. MarketNoList holds the single
            // market number as text, so market 1 becomes "1".
            return new EquityInsCache
            {
                InsType = '1',
                FundId = args.FundId,
                AssetId = args.AssetId,
                CombiId = args.CombiId,
                MarketNoList = args.MarketNo.ToString(),
                InsBeginDate = args.BeginDate,
                InsEndDate = args.DueDate,
                Remark = args.Remark,
                DirectOperator = args.DirectOperator,
                TradeOperator = args.TradeOperator
            };
        }

        /// <summary>
        /// Gets the ins stock cache.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private EquityInsStockCache GetInsStockCache(SingleInsOrderEntity args)
        {
            // The stock entry's InsId stays unset until AddInsCache copies in the instruction id
            // assigned by the result.
            return new EquityInsStockCache
            {
                InsStockId = 1,
                FundId = args.FundId,
                AssetId = args.AssetId,
                CombiId = args.CombiId,
                ReportCode = args.StockCode,
                EntrustDirection = args.EntrustDirection,
                InsAmount = args.InsAmount,
                MarketNo = args.MarketNo,
                StockType = args.StockTypeId,
                InsPrice = args.InsPrice,
                InsBalance = args.InsBalance
            };
        }

        /// <summary>
        /// Adds the ins cache.
        /// </summary>
        /// <param name="ins2Cache">The ins2 cache.</param>
        /// <param name="insStock2Cache">The ins stock2 cache.</param>
        /// <param name="insResult">The ins result.</param>
        /// <param name="insPriorityId">The ins priority identifier.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddInsCache(EquityInsCache ins2Cache, EquityInsStockCache insStock2Cache, BlockInsOut insResult, int insPriorityId)
        {
            // A null result or a nonzero ErrorNo leaves both caches untouched.
            if (insResult == null)
                return;

            if (insResult.ErrorNo != 0)
                return;

            // The returned InsId is written into both entries, which links the stock entry to its
            // instruction. Priority comes from the order arguments, not from the result.
            ins2Cache.InsId = insResult.InsId;
            ins2Cache.InsStatus = insResult.InsStatus;
            ins2Cache.InsBatchSerialNo = insResult.InsBatchSerialNo;
            ins2Cache.InsPriority = insPriorityId;
            insStock2Cache.InsId = insResult.InsId;
            // The instruction entry is added before its stock entry.
            InsCacheOperation.Ins2CacheAdd(ins2Cache);
            InsCacheOperation.InsStock2CacheAdd(insStock2Cache);
            
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="paramIn"></param>
        /// <param name="insStockId"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<BlockInsIn> ConvertOrderIn( SingleInsOrderEntity paramIn, int insStockId)
        {
            // The request always holds exactly one element. StockCode maps to ReportCode,
            // BeginDate and DueDate map to InsBeginDate and InsEndDate, and AgreenmentNO maps to
            // EngagedNo. InsTargetType, InvestType, RiskWarningInteractive and InsType are fixed
            // constants.
            return new List<BlockInsIn>()
            {
                new BlockInsIn()
                {
                    AssetId = paramIn.AssetId,
                    CombiId = paramIn.CombiId,
                    DirectOperator = paramIn.DirectOperator,
                    EntrustDirection = paramIn.EntrustDirection,
                    FundId = paramIn.FundId,
                    InsAmount = paramIn.InsAmount,
                    InsBalance = paramIn.InsBalance,
                    InsBeginDate = paramIn.BeginDate,
                    InsEndDate = paramIn.DueDate,
                    InsPrice = paramIn.InsPrice,
                    InsStockId = insStockId,
                    ContactId = paramIn.ContactId,
                    TradeRivalNo = paramIn.TradeRivalNo,
                    InsTargetType = '0',
                    InvestType = '1',
                    InsPriority = paramIn.InsPriority,
                    MarketNo = paramIn.MarketNo,
                    Remark = paramIn.Remark,
                    ReportCode = paramIn.StockCode,
                    RiskWarningInteractive = '0',
                    EngagedNo = paramIn.AgreenmentNO, //协议编号！！
                    InsType='1',
                    Linkman= paramIn.OpponentContact, //对手方联系人
                    PhoneNo=paramIn.Contact,//交易员联系电话
                    RivalSeat=paramIn.OpponentSeat, //对手方席位
                    TradeOperator=paramIn.TradeOperator //交易员代码
                }
            };

        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BlockInsOut ConvertInsOut(BlockInsOutDetail param)
        {
            // ErrorNo is taken from InnerErrorNo, which is the value AddInsCache tests against
            // zero.
            return new BlockInsOut()
            {
                ErrorInfo = param.ErrorInfo,
                ErrorNo = param.InnerErrorNo,
                InsBatchSerialNo = param.InsBatchSerialNo,
                InsId = param.InsId,
                InsStatus = param.InsStatus
            };
        }

        /// <summary>
        /// Calls the view's onload.
        /// </summary>
        /// <param name="context">The context.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadView(AsyncContext context)
        {
            // The context is not consulted. The task only forwards to the view's AsyncOnload
            // through CallView.
            this.localAsync.CallView(this.localView.AsyncOnload);
        }

        /// <summary>
        /// 客户记录信息存储
        /// </summary>
        /// <param name="args"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpponentRecordSave(BlockOpponentRecordEntity args)
        {
            // Saving restarts like ordering: a save still reported as running is stopped before
            // the new one begins.
            if (this.localAsync.IsRunning<BlockOpponentRecordEntity>(this.saveOpponentRecord))
                this.localAsync.StopInvoke<BlockOpponentRecordEntity>(this.saveOpponentRecord);
            this.localAsync.BeginInvoke(this.saveOpponentRecord, args);

        }

        /// <summary>
        /// saveOpponentRecord
        /// </summary>
        /// <param name="context"></param>
        /// <param name="args"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void saveOpponentRecord(AsyncContext context, BlockOpponentRecordEntity args)
        {
            try
            {
                // Save runs before the stop check, so a stop request arriving during the save does
                // not skip it.
                args.Save();
                if (context.NeedStop)
                    return;
            }
            catch (Exception ex)
            {
                // A failed save is reported through FailHandle as an OException with false as its
                // third argument.
                this.localAsync.CallView(
                     this.localView.FailHandle,
                     new OException("客户记录存储失败。", ex, false) as Exception);
            }

        }
    }
}
