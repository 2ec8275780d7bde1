/*
 * Wraps back-end logic-service calls used for block trading: bond accrued interest, an
 * instruction's available amount, stepping forward by trade days, buy-back dates, and placing
 * block and bond-to-stock instructions. Each query builds a request object, resolves the
 * controller and session through GContext, and maps the reply into a caller-facing type.
 * Instruction placement runs in two passes. The first call has risk-prompt interaction on; if a
 * risk warning comes back, a callback asks the user to accept the rules, and a second call with
 * interaction off resends the same entries. GetOrderCheckOut turns each reply into a
 * BlockInsOutput, and OrderConvertRule pairs its rows with the submitted entries by position to
 * build the rule list handed to that callback.
 */
using O.BizCommon.Cache;
using O.BizCommon.EquityCache;
using O.Common.GlobalContext;
using O.Common.LogicService;
using O.Common.LogicServiceEQ;
using O.Common.Public;
using O.EquityCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using dateInt = System.Int32;
using reportCode = System.String;
using marketnoChar = System.Int32;
using stockType = System.Int32;

namespace O.BizControl.Block
{
    /// <summary>
    /// 证券数据服务
    /// </summary>
    public class BlockDataService
    {
        #region 债券应计利息
        /// <summary>
        /// 获取证券应计利息
        /// </summary>
        /// <param name="reportCode">证券代码</param>
        /// <param name="marketNo">市场代码</param>
        /// <param name="settleDate">清算日期</param>
        /// <returns>证券应计利息(百元利息)</returns>
        public double GetAssureInterest(string reportCode, marketnoChar marketNo, dateInt settleDate)
        {
            // A null or empty code short-circuits to 0 without any service call, so a zero result
            // can mean either no code or zero interest.
            if (string.IsNullOrEmpty(reportCode))
            {
                return 0;
            }
            // The request carries the settle date, code and market; the company id is added from
            // the current session when the call is made.
            LSINPUT_基础信息_债券应计利息获取 request = new LSINPUT_基础信息_债券应计利息获取();
            request.LiquidateDate = settleDate;
            request.ReportCode = reportCode;
            request.MarketNo = marketNo;
            LSOUTPUT_基础信息_债券应计利息获取 response;
            try
            {
                response = GContext.Get<LSController>().LS_基础信息_债券应计利息获取.Call(request, GContext.Get<IAppSession>().CompanyId);
                // The null-reply OException is raised inside the try, so the catch below wraps it
                // again. Callers therefore always get a GetInterestError OException, with the
                // NullReturn one as its inner exception.
                if (response == null)
                {
                    throw new OException(Properties.Resources.GetInterestError, Properties.Resources.NullReturn);
                }
            }
            catch (Exception ex)
            {
                // Service exceptions are wrapped the same way, so every failure from the call
                // leaves this method as an OException carrying GetInterestError.
                throw new OException(Properties.Resources.GetInterestError, ex);
            }
            // Intr is returned exactly as the reply gives it, with no rounding or unit change
            // here.
            return response.Intr;
        }

        #endregion

        #region 委托可用余额
        /// <summary>
        /// 获取委托可用余额
        /// </summary>
        /// <param name="req">委托可用余额参数</param>
        /// <returns>委托可用余额</returns>
        public EnAmountOut GetEnAmount(EnAmountIn req)
        {
            // The stock is read from the client cache by code and market. Its StockType, together
            // with market and direction, selects the business settings.
            var stock = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Stock.GetPK(req.ReportCode, req.MarketNo);

            var business = BlockInsComm.GetBusiness(req.MarketNo, stock.StockType, req.EntrustDirection);
            double tmpPrice = req.Price;
            if (business != null)
            {
                switch (business.BalanceCalcMode)
                {
                    case "50":
                        tmpPrice = InsComm.DoubleEqualZero(req.Price) ? 100 : req.Price;  //大宗修改，价格为0时计算数量有问题
                        if (GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(req.ReportCode, req.MarketNo).IsNetPriceTrade)
                        {
                            tmpPrice += GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(req.ReportCode, req.MarketNo).BondInterest;
                        }
                        break;
                    default:
                        break;
                }

            }

            // Exactly one input row is built from the request and added to OinsavailableInList,
            // which is why the reply is read at index 0 below.
            LSINPUT_大宗交易_指令可用数量查询 input = new LSINPUT_大宗交易_指令可用数量查询();
            zl_obulkinsavailable_in obulkins = new zl_obulkinsavailable_in();

            obulkins.AssetId = req.AssetId;
            obulkins.EntrustDirection = req.EntrustDirection;
            obulkins.FundId = req.FundId;
            obulkins.MarketNo = req.MarketNo;
            obulkins.ReportCode = req.ReportCode;
            // InvestType is a fixed value for every query rather than taken from req.
            obulkins.InvestType = '1';
            obulkins.CombiId = req.CombiId;
            input.OinsavailableInList.Add(obulkins);

            // This call passes -1 where the other calls in this class pass the session's company
            // id.
            var result = GContext.Get<LSControllerEQ>().LS_大宗交易_指令可用数量查询.Call(input, -1);
            EnAmountOut enAmount = new EnAmountOut();
            // On a non-null reply, the first returned row supplies both the code and the available
            // amount, the amount passed through ConvertNumber.
            if (result != null)
            {
                enAmount.MarketNo = req.MarketNo;
                enAmount.StockCodeEx = result.JyOsecupubspotenableamountreturn[0].ReportCode;
                enAmount.AvailableAmount = result.JyOsecupubspotenableamountreturn[0].AvailableAmount.ConvertNumber();
            }
            else
            {
                // A null reply yields a result with the request's market, an empty code and amount
                // 0, rather than an exception.
                enAmount.MarketNo = req.MarketNo;
                enAmount.StockCodeEx = string.Empty;
                enAmount.AvailableAmount = 0;
            }
            return enAmount;
        }
        #endregion

        #region 交易日计算
        /// <summary>
        /// 获取下N个交易日
        /// </summary>
        /// <param name="currentDate">当前日期</param>
        /// <param name="n">往后N个交易日</param>
        /// <returns>下N个交易日</returns>
        public dateInt GetNextTradeDate(dateInt currentDate, int n)
        {
            // The market number is fixed in the request, so the N-day step is always resolved for
            // that one market, whatever security the caller is working with.
            LSINPUT_系统类_下N个交易日获取 request = new LSINPUT_系统类_下N个交易日获取() { BusinessDate = currentDate, DayCount = n, MarketNo = 1 };
            LSOUTPUT_系统类_下N个交易日获取 response;
            try
            {
                response = GContext.Get<LSController>().LS_系统类_下N个交易日获取.Call(request, GContext.Get<IAppSession>().CompanyId);
                // As in GetAssureInterest, a null reply and a service error both surface as an
                // OException carrying GetTradeDayError.
                if (response == null)
                {
                    throw new OException(Properties.Resources.GetTradeDayError, Properties.Resources.NullReturn);
                }
            }
            catch (Exception ex)
            {
                throw new OException(Properties.Resources.GetTradeDayError, ex);
            }
            return response.TradeDate;
        }
        #endregion

        #region 获取回购日期
        /// <summary>
        /// 获取回购日期
        /// </summary>
        /// <param name="stockCode">证券代码</param>
        /// <param name="marketNo">市场</param>
        /// <returns>回购日期</returns>
        public BuyBackDate GetBuyBackDate(reportCode stockCode, marketnoChar marketNo)
        {
            BuyBackDate buyBackDate = new BuyBackDate();

            LSINPUT_权益查询_回购日期获取 request = new LSINPUT_权益查询_回购日期获取() { ReportCode = stockCode, MarketNo = marketNo };
            // Unlike the other queries, this call has no try/catch, so service exceptions reach
            // the caller as thrown.
            LSOUTPUT_权益查询_回购日期获取 response = GContext.Get<LSControllerEQ>().LS_权益查询_回购日期获取.Call(request, -1);

            // Both dates come back as integers and are converted with IntToDate: ActualGhDate
            // becomes RealBuyDate and LastSettlementDate becomes BackTranDate.
            buyBackDate.RealBuyDate = response.ActualGhDate.IntToDate();
            buyBackDate.BackTranDate = response.LastSettlementDate.IntToDate();
            return buyBackDate;
        }

        /// <summary>
        /// 根据报表代码获取证券信息
        /// </summary>
        private LSOUTPUT_基础信息_证券信息获取 stockInfoGet(reportCode stockCode, marketnoChar marketNo)
        {
            IStockCache stockCache = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Stock.GetPK(stockCode, marketNo);
            LSINPUT_基础信息_证券信息获取 request = new LSINPUT_基础信息_证券信息获取();
            request.MarketNo = stockCache.MarketNo;
            request.ReportCode = stockCache.ReportCode;
            return GContext.Get<LSController>().LS_基础信息_证券信息获取.Call(request, -1);
        }
        #endregion

        #region 大宗交易下达

        #region 大宗交易指令下达

        /// <summary>
        /// 回调事件声明
        /// </summary>
        public delegate bool IsImplementEventHandle(List<RuleInfo> ruleList);
        /// <summary>
        /// 可用余额回调提示
        /// </summary>
        /// <param name="args">提示信息</param>
        /// <returns>false：取消、true：确认</returns>
        public delegate bool IsAvailableWarningHandle(string args);

        /// <summary>
        /// 大宗交易指令下达
        /// </summary>
        public static BlockInsOutput BlockInsOrder(List<BlockInsIn> args, IsImplementEventHandle isImplement, IsAvailableWarningHandle isAvailableWarning)
        {
            // This default, with empty lists, is what gets returned when the first call yields a
            // null reply.
            BlockInsOutput orderCheckResult = new BlockInsOutput();

            LSINPUT_大宗交易_指令下达 obulkIns = new LSINPUT_大宗交易_指令下达();

            //0-非强制标识,1-强制标识
            obulkIns.EnableControlFlag = '1';
            // Priority comes from the first entry only and applies to the whole batch; an empty
            // list sends 0.
            obulkIns.InsPriority = args.Count == 0 ? 0 : args[0].InsPriority;
            //1-风险提示交互,0-非风险提示交互,O股不提示风险
            obulkIns.RiskWarningInteractive = '1';

            // Each input entry becomes one direct row in the same order. OrderConvertRule relies
            // on this order when it matches reply rows to args by index.
            obulkIns.DirectListIn.AddRange(args.Select(x => new zl_obulkinsdirect
            {
                MarketNo = x.MarketNo,
                ReportCode = x.ReportCode,
                AssetId = x.AssetId,
                CombiId = x.CombiId,
                EntrustDirection = x.EntrustDirection,
                EngagedNo = x.EngagedNo,
                FundId = x.FundId,
                InsAmount = x.InsAmount,
                InsBeginDate = x.InsBeginDate,
                InsEndDate = x.InsEndDate,
                ContactId = x.ContactId,
                TradeRivalNo = x.TradeRivalNo,
                InsPrice = x.InsPrice,
                Linkman = x.Linkman,
                PhoneNo = x.PhoneNo,
                Remark = x.Remark,
                RivalSeat = x.RivalSeat,
                TradeOperator = x.TradeOperator,
            }));

            LSOUTPUT_大宗交易_指令下达 response = new LSOUTPUT_大宗交易_指令下达();

            try
            {
                response = GContext.Get<LSControllerEQ>().LS_大宗交易_指令下达.Call(obulkIns, GContext.Get<IAppSession>().OperatorInfo.CompanyId);
            }
            catch (Exception ex)
            {
                // Only an exception whose message contains one of these two codes gets a second
                // chance, and only while CommFunc.OpenAvailableWarning returns true; every other
                // exception propagates.
                if ((ex.Message.Contains("19880001") || ex.Message.Contains("19880002"))
                    && CommFunc.OpenAvailableWarning())
                {
                    // The callback receives the raw exception message. Answering false returns
                    // null, which differs from the empty BlockInsOutput returned when the risk
                    // prompt is declined.
                    if (!isAvailableWarning.Invoke(ex.Message))
                    {
                        return null;
                    }
                    // The only retry switches EnableControlFlag to non-forced and resubmits. The
                    // flag stays '0' for the risk resubmission further down, and an exception from
                    // this call is not caught here.
                    obulkIns.EnableControlFlag = '0';
                    response = GContext.Get<LSControllerEQ>().LS_大宗交易_指令下达.Call(obulkIns, GContext.Get<IAppSession>().OperatorInfo.CompanyId);
                }
                else
                {
                    throw ex;
                }
            }

            // A null reply from either the first call or the retry returns the empty default
            // result.
            if (response == null)
            {
                return orderCheckResult;
            }

            orderCheckResult = GetOrderCheckOut(response);

            // Only the first detail row decides whether a risk prompt is needed, on the assumption
            // that the flag is the same across the batch. A reply with no detail rows is returned
            // as it is.
            if (orderCheckResult.LstOrderOut.Count == 0 || orderCheckResult.LstOrderOut[0].RiskWarningFlag == '0')
            {
                return orderCheckResult;
            }

            // Risk rows are paired with the submitted entries, so the callback sees each rule
            // alongside its entry's code, amount and price.
            List<RuleInfo> ruleList = OrderConvertRule(orderCheckResult, args);
            // isImplement is invoked directly whenever a risk warning is flagged; returning true
            // means the user accepts the warnings and the batch is resent.
            bool result = isImplement(ruleList);

            if (!result)
            {
                // Declining yields an empty result rather than null, so callers can tell a
                // declined risk prompt from a cancelled available-amount warning.
                return new BlockInsOutput();
            }

            // The direct rows are rebuilt from args with the same field values, and risk
            // interaction is switched off so the service places the instructions without prompting
            // again.
            obulkIns.DirectListIn.Clear();
            obulkIns.InsPriority = args.Count == 0 ? 0 : args[0].InsPriority;
            obulkIns.RiskWarningInteractive = '0';
            obulkIns.DirectListIn.AddRange(args.Select(x => new zl_obulkinsdirect
            {
                AssetId = x.AssetId,
                CombiId = x.CombiId,
                EntrustDirection = x.EntrustDirection,
                EngagedNo = x.EngagedNo,
                FundId = x.FundId,
                InsAmount = x.InsAmount,
                InsBeginDate = x.InsBeginDate,
                InsEndDate = x.InsEndDate,
                ContactId = x.ContactId,
                TradeRivalNo = x.TradeRivalNo,
                InsPrice = x.InsPrice,
                MarketNo = x.MarketNo,
                ReportCode = x.ReportCode,
                Linkman = x.Linkman,
                PhoneNo = x.PhoneNo,
                Remark = x.Remark,
                RivalSeat = x.RivalSeat,
                TradeOperator = x.TradeOperator,
            }));

            // If this second reply is null, the first-pass result, with its risk rows, is what
            // gets returned.
            response = GContext.Get<LSControllerEQ>().LS_大宗交易_指令下达.Call(obulkIns, GContext.Get<IAppSession>().OperatorInfo.CompanyId);

            if (response != null)
            {
                orderCheckResult = GetOrderCheckOut(response);
            }

            return orderCheckResult;
        }

        /// <summary>
        /// Maps a placement reply into BlockInsOutput: one BlockInsOutDetail per detail row, with
        /// ErrorNo stored as InnerErrorNo, and one RiskOut per risk row. Both lists keep reply
        /// order, and InsId links risk rows back to detail rows.
        /// </summary>
        public static BlockInsOutput GetOrderCheckOut(LSOUTPUT_大宗交易_指令下达 result)
        {
            BlockInsOutput orderCheckResult = new BlockInsOutput()
            {
                LstOrderOut = result.InsdealdetailOutList.Select(x =>
                    new BlockInsOutDetail
                    {
                        ErrorInfo = x.ErrorInfo,
                        InnerErrorNo = x.ErrorNo,
                        InsBatchSerialNo = x.InsBatchSerialNo,
                        InsId = x.InsId,
                        InsStatus = x.InsStatus,
                        RiskWarningFlag = x.RiskWarningFlag,
                        InsStockId = x.InsStockId
                    }).ToList(),

                LstRiskOut = result.InsriskOutList.Select(y =>
                    new RiskOut
                    {
                        CalcValue = y.CalcValue,
                        CompareDirection = y.CompareDirection,
                        ControlLayer = y.ControlLayer,
                        DisplayUnit = y.DisplayUnit,
                        FactLayerId = y.FactLayerId,
                        InsId = y.InsId,
                        InsStockId = y.InsStockId,
                        LayerCollect = y.LayerCollect,
                        LayerId = y.LayerId,
                        RemarkShort = y.RemarkShort,
                        RiskSerialNo = y.RiskSerialNo,
                        RuleId = y.RuleId,
                        RuleSummary = y.RuleSummary,
                        RuleType = y.RuleType,
                        RuleTypeName = y.RuleTypeName,
                        SetValue = y.SetValue,
                        StockCollect = y.StockCollect,
                        WarnLevel = y.WarnLevel,
                        WarnOperation = y.WarnOperation
                    }).ToList()
            };
            return orderCheckResult;
        }

        #endregion

        #region 大宗债转股

        /// <summary>
        /// 大宗债转股指令下达
        /// </summary>
        public static BlockInsOutput BlockBondToStockInsOrder(List<BlockInsIn> args, IsImplementEventHandle isImplement)
        {
            // Follows BlockInsOrder but without the available-amount step: no EnableControlFlag is
            // set, and exceptions from either call go straight to the caller.
            BlockInsOutput orderCheckResult = new BlockInsOutput();

            LSINPUT_大宗交易_债转股指令下达 bondToStockIns = new LSINPUT_大宗交易_债转股指令下达();

            bondToStockIns.InsPriority = args.Count == 0 ? 0 : args[0].InsPriority;
            bondToStockIns.RiskWarningInteractive = '1';
            // ContactId, TradeRivalNo and InsPrice are not carried into these rows; every other
            // listed field of each entry maps across in the same order.
            bondToStockIns.DirectListIn.AddRange(args.Select(x => new zl_obulkzzginsdirect
            {
                MarketNo = x.MarketNo,
                ReportCode = x.ReportCode,
                AssetId = x.AssetId,
                CombiId = x.CombiId,
                EngagedNo = x.EngagedNo,
                EntrustDirection = x.EntrustDirection,
                FundId = x.FundId,
                InsAmount = x.InsAmount,
                InsBeginDate = x.InsBeginDate,
                InsEndDate = x.InsEndDate,
                Linkman = x.Linkman,
                PhoneNo = x.PhoneNo,
                Remark = x.Remark,
                RivalSeat = x.RivalSeat,
                TradeOperator = x.TradeOperator,
            }));

            LSOUTPUT_大宗交易_债转股指令下达 response = GContext.Get<LSControllerEQ>().LS_大宗交易_债转股指令下达.Call(bondToStockIns, GContext.Get<IAppSession>().OperatorInfo.CompanyId);

            if (response == null)
            {
                // A null first reply gives the empty default result.
                return orderCheckResult;
            }

            orderCheckResult = GetOrderCheckOut(response);

            // As in BlockInsOrder, the first detail row decides, and an empty detail list is returned.
            if (orderCheckResult.LstOrderOut.Count == 0 || orderCheckResult.LstOrderOut[0].RiskWarningFlag == '0')
            {
                return orderCheckResult;
            }

            List<RuleInfo> ruleList = OrderConvertRule(orderCheckResult, args);
            // Same contract as BlockInsOrder: false returns an empty BlockInsOutput, true triggers
            // the resend.
            bool result = isImplement(ruleList);

            if (!result)
            {
                return new BlockInsOutput();
            }

            // Entries are rebuilt from args and resent with risk interaction off once the user has
            // accepted.
            bondToStockIns.DirectListIn.Clear();
            bondToStockIns.InsPriority = args.Count == 0 ? 0 : args[0].InsPriority;
            bondToStockIns.RiskWarningInteractive = '0';
            bondToStockIns.DirectListIn.AddRange(args.Select(x => new zl_obulkzzginsdirect
            {
                AssetId = x.AssetId,
                CombiId = x.CombiId,
                EntrustDirection = x.EntrustDirection,
                EngagedNo = x.EngagedNo,
                FundId = x.FundId,
                InsAmount = x.InsAmount,
                InsBeginDate = x.InsBeginDate,
                InsEndDate = x.InsEndDate,
                MarketNo = x.MarketNo,
                ReportCode = x.ReportCode,
                Linkman = x.Linkman,
                PhoneNo = x.PhoneNo,
                Remark = x.Remark,
                RivalSeat = x.RivalSeat,
                TradeOperator = x.TradeOperator,
            }));

            response = GContext.Get<LSControllerEQ>().LS_大宗交易_债转股指令下达.Call(bondToStockIns, GContext.Get<IAppSession>().OperatorInfo.CompanyId);

            // A null second reply leaves the first-pass result in place.
            if (response != null)
            {
                orderCheckResult = GetOrderCheckOut(response);
            }

            return orderCheckResult;
        }

        /// <summary>
        /// 获取债转股下达结果
        /// </summary>
        public static BlockInsOutput GetOrderCheckOut(LSOUTPUT_大宗交易_债转股指令下达 result)
        {
            // Same field mapping as the other GetOrderCheckOut overload, applied to the
            // bond-to-stock reply type, so OrderConvertRule can consume the output of either call.
            BlockInsOutput orderCheckResult = new BlockInsOutput()
            {
                LstOrderOut = result.InsdealdetailOutList.Select(x =>
                    new BlockInsOutDetail
                    {
                        ErrorInfo = x.ErrorInfo,
                        InnerErrorNo = x.ErrorNo,
                        InsBatchSerialNo = x.InsBatchSerialNo,
                        InsId = x.InsId,
                        InsStatus = x.InsStatus,
                        RiskWarningFlag = x.RiskWarningFlag,
                        InsStockId = x.InsStockId
                    }).ToList(),

                LstRiskOut = result.InsriskOutList.Select(y =>
                    new RiskOut
                    {
                        CalcValue = y.CalcValue,
                        CompareDirection = y.CompareDirection,
                        ControlLayer = y.ControlLayer,
                        DisplayUnit = y.DisplayUnit,
                        FactLayerId = y.FactLayerId,
                        InsId = y.InsId,
                        InsStockId = y.InsStockId,
                        LayerCollect = y.LayerCollect,
                        LayerId = y.LayerId,
                        RemarkShort = y.RemarkShort,
                        RiskSerialNo = y.RiskSerialNo,
                        RuleId = y.RuleId,
                        RuleSummary = y.RuleSummary,
                        RuleType = y.RuleType,
                        RuleTypeName = y.RuleTypeName,
                        SetValue = y.SetValue,
                        StockCollect = y.StockCollect,
                        WarnLevel = y.WarnLevel,
                        WarnOperation = y.WarnOperation
                    }).ToList()
            };
            return orderCheckResult;
        }
        #endregion

        #region 大宗转风控模型

        /// <summary>
        /// 大宗转风控模型
        /// </summary>
        /// <param name="orderOutList">下达输出</param>
        /// <param name="rederIn">下达输入</param>
        /// <returns>风控模型</returns>
        public static List<RuleInfo> OrderConvertRule(BlockInsOutput orderOutList, List<BlockInsIn> rederIn)
        {
            // Builds one RuleInfo for each pair of a detail row and a risk row whose InsId values
            // are equal.
            List<RuleInfo> ruleList = new List<RuleInfo>();
            // Detail row i is matched to rederIn[i], so rederIn needs at least as many entries as
            // there are detail rows, in submission order. For example, with detail rows whose
            // InsIds are A and B and risk rows with InsIds A, A and B, entry 0 gets two rules and
            // entry 1 gets one.
            for (int i = 0; i < orderOutList.LstOrderOut.Count; i++)
            {
                foreach (var item in orderOutList.LstRiskOut)
                {
                    // The stock and business lookups run for every risk row, matched or not, and
                    // none run at all when LstRiskOut is empty.
                    var stock = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Stock.GetPK(rederIn[i].ReportCode, rederIn[i].MarketNo);
                    var business = BlockInsComm.GetBusiness(rederIn[i].MarketNo, stock.StockType, rederIn[i].EntrustDirection);
                    if (orderOutList.LstOrderOut[i].InsId == item.InsId)
                    {
                        // Identity, amount and price come from the submitted entry, rule data from
                        // the risk row, and the amount unit from the business settings; the price
                        // unit and currency are fixed values.
                        ruleList.Add(new RuleInfo
                        {
                            AssetID = rederIn[i].AssetId,
                            CalcValue = item.CalcValue,
                            CombiID = rederIn[i].CombiId,
                            CompareDirection = item.CompareDirection.ToString(),
                            EntrustAmount = rederIn[i].InsAmount,
                            EntrustDirection = rederIn[i].EntrustDirection,
                            EntrustPrice = rederIn[i].InsPrice,
                            FundID = rederIn[i].FundId,
                            MarketNo = rederIn[i].MarketNo,
                            Remark = item.RemarkShort,
                            ReportCode = rederIn[i].ReportCode,
                            RiskSerialNo = item.RiskSerialNo,
                            RuleID = item.RuleId,
                            RuleSummary = item.RuleSummary,
                            RuleType = item.RuleType,
                            SetValue = item.SetValue,
                            WarnOperation = item.WarnOperation,
                            EntrustAmountUnit = business.NumUnit,
                            EntrustPriceUnit = "000001",
                            EntrustPriceCurrencyNo = "CNY",
                            DisplayUnit = item.DisplayUnit,
                        });
                    }
                }
            }
            // An empty detail list, or no InsId matches, gives an empty list, which is still
            // passed to the callback.
            return ruleList;
        }
        #endregion

        #endregion
    }
}
