/*
 * Implements the block-trade order panel as a view paired with a presenter. Outside design mode
 * the constructor creates BlockInsOrderPresenter, and OnLoad sets dates and row visibility before
 * starting the presenter's asynchronous load. The public AsyncOnload fills the combos and
 * registers the periodic availability refresh. Edits to fund, unit, stock, direction, price,
 * amount and date are mirrored into one SingleInsOrderEntity, the shared state that every
 * calculation and the final Order call read. btnOrder_Click completes that entity, asks for
 * confirmations and passes it to the presenter. OrderResult, AvailableWarning, OrderRiskConfirm
 * and FailHandle marshal back to the UI thread and re-enable the order button.
 */
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizCommon.H5Service;
using O.BizControl.BaseControl;
using O.BizControl.Spot;
using O.Common.GlobalContext;
using O.Common.Public;
using O.Common.Skin;
using O.Common.Thread;
using O.EquityCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using O.BizCommon.EquityCache;

namespace O.BizControl.Block
{
    /// <summary>
    /// 大宗交易条下单
    /// </summary>
    [ToolboxItem(true)]
    public partial class BlockInsOrderPanel : OUserControl, IBlockInsOrderView
    {
        #region 特性

        /// <summary>
        /// Designer category shared by the public events, so they are grouped together in the
        /// property grid.
        /// </summary>
        private const string COMMON_CATEGORY = "业务控件扩展事件";

        #endregion 

        #region 常量

        /// <summary>
        /// Comma-separated stock type ids that AsyncOnload assigns to cmbStock.StockTypeLimit. This
        /// limits which securities the stock box offers.
        /// </summary>
        private const string BLOCK_STOCK_TYPE_LIMITE = "1,3,4,5,24,25,27,56,57,62,82,83,84";
        /// <summary>
        /// Height InitView uses when neither the date row nor the priority-without-trader case
        /// applies. It is 30 pixels shorter than OrderPanelShowTraderHeight.
        /// </summary>
        private const int OrderPanelNoShowTraderHeight = 183;
        /// <summary>
        /// Cap on the remembered opponent seat list. DealWithList drops the oldest entry once the
        /// list grows past this count.
        /// </summary>
        private const int OPPONENT_RECORD_MAX_COUNT = 8;
        /// <summary>
        /// Taller height InitView chooses when the date picker is visible, or when priority is
        /// enabled while the trader row is hidden.
        /// </summary>
        private const int OrderPanelShowTraderHeight = 213;
        #endregion

        #region 私有属性

        /// <summary>
        /// 本地presenter
        /// </summary>
        private IBlockInsOrderPresenter localPres;

        /// <summary>
        /// 资金栏数据源
        /// </summary>
        private O.BizControl.Spot.ShSzInsFundInfoModel localInsFundInfo;

        /// <summary>
        /// 资金栏数据源
        /// </summary>
        [Description("资金栏数据源")]
        [Browsable(false)]
        public O.BizControl.Spot.ShSzInsFundInfoModel InsFundInfo
        {
            get { return localInsFundInfo; }
            set 
            { 
                // Only the reference is stored. OrderResult calls Refresh on it after a successful
                // order when it is non-null.
                if(localInsFundInfo != value)
                {
                    localInsFundInfo = value;
                }
            }
        }

        /// <summary>
        /// 本地下单实体
        /// </summary>
        private SingleInsOrderEntity insOrderEntity;

        /// <summary>
        /// 是否初始化状态
        /// </summary>
        private bool isInitState;

        /// <summary>
        /// True while lblnudInsPrice_HSValidating is detached. InsDirectChange checks and flips it,
        /// so the handler is removed once and re-added once rather than being subscribed twice.
        /// </summary>
        private bool removeHsValidation;

        /// <summary>
        /// 可用数量
        /// </summary>
        private long enAmount;

        /// <summary>
        /// 交易平台
        /// </summary>
        private int tradePlatform;

        /// <summary>
        /// 单元改变事件
        /// </summary>
        public delegate void AssetChangedEventHandler(object sender, AssetEventArgs args);

        /// <summary>
        /// 单元改变回调
        /// </summary>
        private AssetChangedEventHandler localAssetChanged;

        /// <summary>
        /// 单元改变事件
        /// </summary>
        [Description("单元改变事件")]
        [Browsable(true)]
        [Category(COMMON_CATEGORY)]
        public event AssetChangedEventHandler AssetChanged
        {
            // Handlers are kept in localAssetChanged. cmbAsset_ValueChanged raises it only when at
            // least one handler is attached.
            add
            {
                this.localAssetChanged += value;
            }
            remove
            {
                localAssetChanged -= value;
            }
        }

        /// <summary>
        /// 订阅事件
        /// </summary>
        public delegate void SubscribeEventHandler(object sender, SubscribeEventArgs args);

        /// <summary>
        /// 订阅事件
        /// </summary>
        private SubscribeEventHandler localSubscribe;

        /// <summary>
        /// Raised by InsStockChange with the chosen stock code, market number and quotation format
        /// string. This lets a host start quotes for the new security.
        /// </summary>
        public event SubscribeEventHandler Subscribe
        {
            add
            {
                this.localSubscribe += value;
            }
            remove
            {
                localSubscribe -= value;
            }
        }

        /// <summary>
        /// 可用改变事件
        /// </summary>
        public delegate void AvailableChangedEventHandler(object sender, AvailableEventArgs args);

        /// <summary>
        /// 可用改变回调
        /// </summary>
        private AvailableChangedEventHandler localAvailableChanged;

        /// <summary>
        /// 可用改变事件
        /// </summary>
        [Category(COMMON_CATEGORY)]
        [Browsable(true)]
        [Description("可用改变事件")]
        public event AvailableChangedEventHandler AvailableChanged
        {
            // Raised through InitAvailableInfo each time GetAvailableInfo runs. It carries the
            // label and value rows for the availability area.
            add
            {
                this.localAvailableChanged += value;
            }
            remove
            {
                localAvailableChanged -= value;
            }
        }

        /// <summary>
        /// 可卖数量刷新事件
        /// </summary>
        public delegate void AvailableNumRefreshEventHandler();

        /// <summary>
        /// 可卖数量刷新回调
        /// </summary>
        private AvailableNumRefreshEventHandler localAvailableNumRefresh;

        /// <summary>
        /// 持仓列表可卖数量尽快刷新
        /// </summary>
        [Category(COMMON_CATEGORY)]
        [Browsable(true)]
        [Description("持仓列表可卖数量尽快刷新事件")]
        public event AvailableNumRefreshEventHandler AvailableNumRefresh
        {
            // Raised without arguments by OrderResult after a successful order, so a holdings list
            // can reload its sellable quantities.
            add
            {
                this.localAvailableNumRefresh += value;
            }
            remove
            {
                localAvailableNumRefresh -= value;
            }
        }

        /// <summary>
        /// The last AvailableEventArgs sent through AvailableChanged. It starts as an empty
        /// instance from the constructor and is replaced by InitAvailableInfo.
        /// </summary>
        private AvailableEventArgs localOldAvailableInfo;

        #endregion 私有属性
        #region 构造函数

        /// <summary>
        /// 默认构造
        /// </summary>
        public BlockInsOrderPanel()
        {
            // The entity, availability snapshot and presenter all exist before InitializeComponent
            // attaches the handlers that use them.
            this.insOrderEntity = new SingleInsOrderEntity();
            // Stays true until InitLastRecord finishes. While it is true, fund changes restore the
            // remembered unit instead of picking the first unit, and they do not overwrite the
            // stored last fund or unit.
            this.isInitState = true;

            this.localOldAvailableInfo = new AvailableEventArgs();

            // No presenter is built in the designer. OnLoad also returns early there, so localPres
            // is used only at run time.
            if (!FormHelper.IsDesignMode())
            {
                this.localPres = new BlockInsOrderPresenter(this);
            }

            this.InitializeComponent();
        }

        #endregion
        #region 控件事件

        /// <summary>
        /// 加载
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Skips all runtime setup in the designer, since it depends on the session, system
            // parameters and the presenter.
            if (FormHelper.IsDesignMode())
            {
                return;
            }

            //下单容器图片初始化
            pbOrder.ImageStyle = O.Common.Skin.OSkinManager.ImageSetEnum.InsOrderPanelOrderIcon;

            //初始化下单日期
            this.insOrderEntity.BeginDate = GContext.Get<IAppSession>().BizDate.ShBizDate;
            // Begin and due dates both start at the session's Shanghai business date.
            // CheckStockIns replaces them when the order is sent.
            this.insOrderEntity.DueDate = this.insOrderEntity.BeginDate;

            // InitView runs before the presenter's asynchronous load. It sets insDate.Visible,
            // which later date, interest and availability logic all read.
            this.InitView();

            //异步加载
            this.localPres.AsyncOnload();
        }

        /// <summary>
        /// 根据系统参数初始化界面
        /// </summary>
        private void InitView()
        {
            // With the date parameter off, the date row is hidden. CheckStockIns then falls back
            // to session dates, and interest comes from the bond cache instead of a dated query.
            if (!PubSysParamHelper.InsDateEnabled)
            {
                this.insDate.Visible = false;
                this.insDate.TabStop = false;
                this.pnlDate.Visible = false;
            }
            else
            {
                this.insDate.Visible = true;
                this.insDate.TabStop = true;
                this.pnlDate.Visible = true;
                // MinDate, MaxDate and Value come from the presenter's GetNextTradeDate with
                // offsets 0 and 3. The picker therefore spans the offset-0 trading date to the
                // offset-3 one and defaults to the first.
                this.insDate.MinDate = FormHelper.IntToDate(localPres.GetNextTradeDate(GContext.Get<IAppSession>().BizDate.ShBizDate, 0));
                this.insDate.MaxDate = FormHelper.IntToDate(localPres.GetNextTradeDate(GContext.Get<IAppSession>().BizDate.ShBizDate, 3));
                this.insDate.Value = FormHelper.IntToDate(localPres.GetNextTradeDate(GContext.Get<IAppSession>().BizDate.ShBizDate, 0));
            }

            if (SysParam.Company_Param_310005 == OGlobalDefine.OPERATOR_CTRL_TRADER)//根据系统参数确定是否显示交易员
            {
                this.cmbTrader.Visible = false;
                this.cmbTrader.TabStop = false;
                // The hidden trader box is also taken out of order validation: its HSValidating
                // handler is detached and its validate group cleared, so btnOrder no longer checks
                // it.
                cmbTrader.HSValidating -= cmbTrader_HSValidating;
                btnOrder.SetValidateGroup(cmbTrader, string.Empty);
                this.pnlTrader.Visible = false;
            }
            else if (SysParam.Company_Param_310000 == OGlobalDefine.OPERATOR_CTRL_TRADER)
            {
                // When 310000 matches instead, the logged-in operator's own number is excluded
                // from the trader choices and the row stays visible.
                int selfOperator = GContext.Get<IAppSession>().OperatorInfo.OperatorNo;
                this.cmbTrader.ExcludeOperator = selfOperator.ToString();
                this.pnlTrader.Visible = true;
            }

            if(!PubSysParamHelper.InsPriorityEnabled)
            {
                this.insPriRadioBtnList.TabStop = false;
                this.pnlInsPrority.Visible = false;
            }
            else
            {
                this.insPriRadioBtnList.TabStop = true;
                this.pnlInsPrority.Visible = true;
            }

            // Example: date off, priority on and 310005 not matching gives the shorter 183.
            // Turning the date on gives 213 regardless of the other settings.
            if ((PubSysParamHelper.InsPriorityEnabled && SysParam.Company_Param_310005 == OGlobalDefine.OPERATOR_CTRL_TRADER) || this.insDate.Visible)
            {
                this.Height = OrderPanelShowTraderHeight;
            }
            else
            {
                this.Height = OrderPanelNoShowTraderHeight;
            }
        }

        /// <summary>
        /// 根据上次的记录初始化显示
        /// </summary>
        private void InitLastRecord()
        {
            // A stored "0" means no specific choice, so the first entry is selected. Otherwise the
            // stored id is assigned directly.
            if (SingleInsLastRecordEntity.Instance.LastFund == "0")
            {
                this.cmbFund.ItemIndex = 0;
            }
            else
            {
                // Assigning the fund raises cmbFund_ValueChanged. Because isInitState is still
                // true, that handler also applies the remembered unit.
                this.cmbFund.Value = SingleInsLastRecordEntity.Instance.LastFund;
            }

            if (SingleInsLastRecordEntity.Instance.LastAsset == "0")
            {
                this.cmbAsset.ItemIndex = 0;
            }
            else
            {
                this.cmbAsset.Value = SingleInsLastRecordEntity.Instance.LastAsset;
            }

            //设置基金，单元是否锁定
            this.cmbFund.IsLocked = SingleInsLastRecordEntity.Instance.IsFundLock;
            // Lock states are restored after the values. The lock handlers then keep the fund and
            // unit locks consistent.
            this.cmbAsset.IsLocked = SingleInsLastRecordEntity.Instance.IsAssetLock;

            // From here on, fund and unit changes count as user edits and are written back to
            // SingleInsLastRecordEntity.
            isInitState = false;
        }

        /// <summary>
        /// 初始化对手方 席位 的缓存
        /// </summary>
        private void InitOpponentRecord()
        {
            // The seat box is bound to the shared remembered list, which DealWithList edits in
            // place. Clearing Value and refreshing shows the current list with no seat
            // preselected.
            this.txtOpponentSeat.DataSource = BlockOpponentRecordEntity.Instance.OpponentSeatList;
            this.txtOpponentSeat.Value = "";
            this.txtOpponentSeat.Refresh();
        }
        #endregion 控件事件
        #region 下单区控件事件

        /// <summary>
        /// 基金 改变事件
        /// </summary>
        private void cmbFund_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            // Acts only when the parsed fund id differs from the entity's, so reselecting the same
            // fund leaves the unit list alone.
            if (!(insOrderEntity.FundId == Convert.ToInt32(this.cmbFund.Value)))
            {
                this.insOrderEntity.FundId = Convert.ToInt32(this.cmbFund.Value);
                // A non-positive id leaves the unit combo unchanged. A real fund rebinds the unit
                // list to that fund and reloads it.
                if (insOrderEntity.FundId > 0)
                {
                    this.cmbAsset.FundID = insOrderEntity.FundId.ToString();
                    this.cmbAsset.RefreshData();
                    // During startup the remembered unit is restored. Afterwards the first unit is
                    // chosen and this fund is stored as the last one used.
                    if (this.isInitState)
                    {
                        this.cmbAsset.Value = SingleInsLastRecordEntity.Instance.LastAsset;
                    }
                    else
                    {
                        this.cmbAsset.ItemIndex = 0;
                        SingleInsLastRecordEntity.Instance.LastFund = this.cmbFund.FundID.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 联动锁改变事件
        /// </summary>
        private void cmbFund_LockedChanged(object sender, EventArgs e)
        {
            // Lock rule: unlocking the fund also unlocks the unit, and locking the unit (next
            // handler) forces the fund locked. A locked unit never sits under an unlocked fund.
            SingleInsLastRecordEntity.Instance.IsFundLock = this.cmbFund.IsLocked;
            if (!this.cmbFund.IsLocked) this.cmbAsset.IsLocked = false;
        }

        /// <summary>
        /// 联动锁改变事件
        /// </summary>
        private void cmbAsset_LockedChanged(object sender, EventArgs e)
        {
            // The unit's lock state is persisted before it is propagated to the fund.
            SingleInsLastRecordEntity.Instance.IsAssetLock = this.cmbAsset.IsLocked;
            if (this.cmbAsset.IsLocked) this.cmbFund.IsLocked = true;
        }

        /// <summary>
        /// 单元 改变事件
        /// </summary>
        private void cmbAsset_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            // Asset and combination ids go into the entity first. AssetChanged subscribers, the
            // availability query and the trader filter all read them.
            this.insOrderEntity.AssetId = Convert.ToInt32(this.cmbAsset.AssetId);
            this.insOrderEntity.CombiId = Convert.ToInt32(this.cmbAsset.ComboId);

            if (this.localAssetChanged != null)
            {
                this.localAssetChanged(this, new AssetEventArgs() { AssetId = this.insOrderEntity.AssetId, CombiId = insOrderEntity.CombiId });
            }

            // Quantity and balance typed for the previous unit are discarded from both the boxes
            // and the entity.
            this.lblnudInsAmount.Clear();
            this.lblnudInsBanlance.Clear();
            this.insOrderEntity.InsAmount = 0;
            this.insOrderEntity.InsBalance = 0d;

            // Availability is recomputed for the new unit. The trader box is then filtered by
            // combination only when 310005 matches, the same setting that hides the trader row in
            // InitView.
            this.RunHandlerNow(GetAvailableInfo);

            if (SysParam.Company_Param_310005 == OGlobalDefine.OPERATOR_CTRL_TRADER)
            {
                cmbTrader.CombiID = insOrderEntity.CombiId.ToString();
            }

            if (!this.isInitState)
            {
                // The remembered unit is the combination id when the operator uses combinations,
                // and the asset id otherwise. This is the value InitLastRecord later writes back
                // into cmbAsset.Value.
                SingleInsLastRecordEntity.Instance.LastAsset = GContext.Get<IAppSession>().OperatorInfo.CombiEnable ? insOrderEntity.CombiId.ToString() : insOrderEntity.AssetId.ToString();
            }
        }

        /// <summary>
        /// 股票 光标离开事件
        /// </summary>
        private void cmbStock_Leave(object sender, EventArgs e)
        {
            // Stock logic runs on leave only when the code or market differs from the entity.
            // Tabbing through an unchanged stock keeps the price, amount and direction.
            if (insOrderEntity.StockCode != this.cmbStock.StockCode || insOrderEntity.MarketNo != cmbStock.MarketNo)
            {
                InsStockChange();
            }
        }

        /// <summary>
        /// 委托方向 改变事件
        /// </summary>
        private void cmbEntDirection_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            InsDirectChange();
        }

        /// <summary>
        /// 方向控件 联动锁
        /// </summary>
        private void cmbEntDirection_LockedChanged(object sender, EventArgs e)
        {
            SingleInsLastRecordEntity.Instance.IsEntDirectionLock = this.cmbEntDirection.IsLocked;
            if (this.cmbEntDirection.IsLocked) this.cmbEntDirection.IsLocked = true;
        }

        /// <summary>
        /// 价格 光标离开事件
        /// </summary>
        private void lblnudInsPrice_Leave(object sender, EventArgs e)
        {
            // Compared with the entity's price, so leaving an unchanged price does not re-query
            // availability or recalculate the balance.
            if (this.insOrderEntity.InsPrice != this.lblnudInsPrice.ToDouble())
            {
                insPriceLeave();
            }
        }

        /// <summary>
        /// 数量 光标离开事件
        /// </summary>
        private void lblnudInsAmount_Leave(object sender, EventArgs e)
        {
            // The same guard applies to quantity: InsAmountLeave rounds and rebalances only when
            // the value changed.
            if (this.insOrderEntity.InsAmount != this.lblnudInsAmount.Value)
            {
                InsAmountLeave();
            }
        }

        /// <summary>
        /// 委托日期 改变事件
        /// </summary>
        private void insDate_ValueChanged(object sender, EventArgs e)
        {
            // Date changes matter only once a stock is chosen. Both availability rows and the
            // effective price can use interest for the picked date.
            if(this.cmbStock.SelectedStockCache != null)
            {
                this.RunHandlerNow(GetAvailableInfo);

                CalculateInsBalance();
            }
        }
        /// <summary>
        /// 数量改变影响 金额
        /// </summary>
        private void lblnudInsAmount_ValueChanged(object sender, EventArgs e)
        {
            //大写数量金额
            if (Convert.ToDecimal(this.lblnudInsAmount.Value) >= 10000)
            {
                // Quantities of 10000 or more use the multi-unit big-number form with two
                // decimals. Smaller ones use the Chinese small-number form. Both end with the
                // current unit, which InsDirectChange later replaces by trimming the last
                // character.
                this.lblInsAmount.Text = NumberHelper.DisplayNumber(Convert.ToInt64(this.lblnudInsAmount.Value), MoneyShowStyle.MoreUnitBigNumber, 2) + this.lblnudInsAmount.NumericUpDownUnit;
            }
            else
            {
                this.lblInsAmount.Text = ChineseNumberHelper.DisplayValue(Convert.ToDecimal(this.lblnudInsAmount.Value), DisplayType.SmallNumber, this.lblnudInsAmount.NumericUpDownUnit);
            }

            //根据数量计算金额
            if (insOrderEntity.StockCode != null && insOrderEntity.StockCode != string.Empty)
            {
                // While a stock is set, the balance box tracks amount times GetRealPrice on every
                // change. The entity's InsBalance is updated only by CalculateInsBalance.
                this.lblnudInsBanlance.Value = Convert.ToDecimal(this.lblnudInsAmount.ToDouble() * GetRealPrice());
            }
        }

        /// <summary>
        /// 金额 发生改变事件
        /// </summary>
        private void lblnudInsBanlance_ValueChanged(object sender, EventArgs e)
        {
            // Only refreshes the capital-letter balance text. The entity balance is set by
            // CalculateInsBalance.
            InsBalanceChange();
        }

        #endregion
        #region 下单区操作

        /// <summary>
        /// 重置下单区
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetInsInfo();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Taking focus first makes the edited input raise Leave, so pending price or quantity
            // edits reach insOrderEntity before the checks below.
            btnOrder.Focus();

            // For direction 10, a quantity above the last queried enAmount asks for confirmation.
            // Declining returns focus to the quantity box and cancels the order.
            if(insOrderEntity.EntrustDirection == 10 && insOrderEntity.InsAmount > enAmount)
            {
                if(!OMsgBoxUtility.ShowConfirmYesNo(FindForm(),Properties.Resources.AmountOverflow, FocusedMessageBoxButton.Button1))
                {
                    lblnudInsAmount.Focus();
                    return;
                }
            }
            // Copies the dates, counterparty, seat, trader, agreement number and remark into the
            // entity before the status prompts and the summary use it.
            CheckStockIns();
            IQuotationCache snapShot = GContext.Get<IH5Service>().GetSnapShot(insOrderEntity.StockCode, insOrderEntity.MarketNo);
            if (snapShot != null)
            {
                // The snapshot's trading status decides extra prompts. An empty status, and the
                // statuses O and A, each ask the user. Any other status, or no snapshot at all,
                // proceeds without asking.
                switch (snapShot.TradeStatusH5.ToUpper())
                {
                    case "":
                        string tipContent = string.Format(Properties.Resources.StockStatusNull, insOrderEntity.StockCode, insOrderEntity.StockName);
                        if (!OMsgBoxUtility.ShowConfirmYesNo(FindForm(),tipContent, FocusedMessageBoxButton.Button2))
                        {
                            return;
                        }
                        break;
                    case "O":
                    case "A":
                        string tipContent_2 = string.Format(Properties.Resources.StockStatusError, insOrderEntity.StockCode, insOrderEntity.StockName, snapShot.TradeStatusText);
                        string TipTitle = snapShot.TradeStatusText + Properties.Resources.StockSellStatusErrorMessage;
                        // For statuses O and A the prompt is skipped entirely when the direction
                        // is 12.
                        if (insOrderEntity.EntrustDirection != 12 && !OMsgBoxUtility.ShowConfirmYesNo(FindForm(), TipTitle, FocusedMessageBoxButton.Button2, true, tipContent_2))
                        {
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Price and priority are read fresh and the balance recomputed right before the
            // confirmation. The summary and the submitted entity therefore show the same numbers.
            this.insOrderEntity.InsPrice = this.lblnudInsPrice.ToDouble();
            this.insOrderEntity.InsPriority = insPriRadioBtnList.ItemValue;
            this.CalculateInsBalance();

            if (!OMsgBoxUtility.ShowConfirmYesNo(FindForm(),Properties.Resources.OrderMessage, FocusedMessageBoxButton.Button0, true, GetConfirmMessage()))
            {
                return;
            }

            // The button stays disabled until OrderResult, FailHandle, or a declined
            // AvailableWarning or OrderRiskConfirm enables it again. This blocks a second
            // submission while one is pending.
            this.btnOrder.Enabled = false;
            this.localPres.Order(insOrderEntity);
        }

        /// <summary>
        /// 打开参数设置
        /// </summary>
        private void llblOption_Click(object sender, EventArgs e)
        {
            // Opens a modal settings dialog owned by the host form and disposes it as soon as it
            // closes.
            InsParamForm form = new InsParamForm();
            form.ShowDialog(FindForm());
            form.Dispose();
        }

        /// <summary>
        /// 股票变化逻辑
        /// </summary>
        private void InsStockChange(bool isDbClick = false)
        {
            //股票设置的无效检查
            if (this.cmbStock.SelectedStockCache == null)
            {
                // Without a resolved stock nothing changes. cmbStock_HSValidating reports the
                // empty stock when the user tries to order.
                return;
            }

            //根据股票设置交易平台
            if (cmbStock.MarketNo == 1)
            {
                // Market 1 maps to platform 2 and market 2 to platform 5. Other markets keep the
                // previous tradePlatform, which every GetBusiness lookup uses.
                tradePlatform = 2;
            }
            else if (cmbStock.MarketNo == 2)
            {
                tradePlatform = 5;
            }

            //上海市场只有可转债是不支持大宗交易
            if (cmbStock.MarketNo == 1 && cmbStock.StockTypeID == OGlobalDefine.STOCK_TYPE_KZZ)
            {
                // After the warning, the stock box and the entity's stock fields are both cleared
                // and focus returns to the stock box, so no stale code remains.
                OMsgBoxUtility.ShowWarning(FindForm(), Properties.Resources.KZZError, true, false);
                cmbStock.ClearStockCode();
                this.insOrderEntity.StockClear();
                cmbStock.Focus();
                return;
            }

            //获取对应平台方向
            string directs = BlockInsComm.GetDirects(cmbStock.Stock.MarketNo, cmbStock.Stock.StockType, tradePlatform);

            //检查品种设置
            if (string.IsNullOrEmpty(directs) || directs == "NO")
            {
                // An empty result or "NO" means no direction is configured for this market, stock
                // type and platform. The warning names the market, type, code and stock, then
                // everything is cleared the same way.
                string errorMsg = String.Format(Properties.Resources.RangeError, GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Market.GetPK(cmbStock.Stock.MarketNo, false).MarketName, GContext.Get<O.BizCommon.Cache.IClientCacheReader>().StockTypeDefine.GetPK(cmbStock.Stock.StockType, false).StocktypeName, cmbStock.StockCode, cmbStock.StockName);

                OMsgBoxUtility.ShowWarning(FindForm(), errorMsg, true, false);
                cmbStock.ClearStockCode();
                this.insOrderEntity.StockClear();
                cmbStock.Focus();
                return;
            }
            //方向设置为OO的债为不可用
            string excludeStr = OGlobalDefine.INS_DIRECTION_SELL_LEND_DOUBLE;

            // Excluded directions default to INS_DIRECTION_SELL_LEND_DOUBLE. A fixed bond whose
            // ConvertibleFlag is '1' gets no exclusions.
            IFixedBondCache fixedBond = GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().FixedBond.GetPK(cmbStock.StockCode, cmbStock.MarketNo, true);

            if (fixedBond != null && fixedBond.ConvertibleFlag == '1')
            {
                excludeStr = "";
            }

            // The entity takes the new stock only after every rejection path has returned, so a
            // rejected stock never reaches it.
            this.insOrderEntity.StockUpdate(cmbStock.Stock);

            //交易品种设置
            ISpotTradeStockTypeCache stockType = StockTypeComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId);

            // The default quotation format has three decimals. It is replaced by the stock type's
            // QuotationFormat when settings exist, and it travels to subscribers in
            // SubscribeEventArgs.
            string formatting = "######0.000";

            if (stockType != null)
            {
                this.lblnudInsPrice.NumericUpDownUnit = stockType.PriceUnit;
                formatting = stockType.QuotationFormat;
            }

            //订阅参数
            SubscribeEventArgs args = new SubscribeEventArgs
            {
                StockCode = insOrderEntity.StockCode,
                MarketNo = insOrderEntity.MarketNo,
                Formatting = formatting
            };

            //订阅
            this.localSubscribe(this, args);


            //重置
            this.lblnudInsPrice.Value = 0;
            // The price is zeroed in both the box and the entity, because it was entered for the
            // previous security.
            this.insOrderEntity.InsPrice = 0;

            // Quantity and balance are also reset. The box is zeroed here and the entity amount is
            // recomputed later by InsAmountLeave.
            this.lblnudInsAmount.Value = 0;
            this.insOrderEntity.InsBalance = 0;

            // The current direction is saved before the list reloads, so a locked direction can be
            // kept if the new stock still allows it.
            string entDirection = this.cmbEntDirection.Value;

            // The handler is detached while the list is rebuilt and reselected, so InsDirectChange
            // runs exactly once below rather than on each intermediate change. It is reattached at
            // the end.
            this.cmbEntDirection.ValueChanged -= this.cmbEntDirection_ValueChanged;
            this.cmbEntDirection.StockTypeID = insOrderEntity.StockTypeId.ToString();
            this.cmbEntDirection.Includes = directs;
            this.cmbEntDirection.Excludes = excludeStr;
            this.cmbEntDirection.RefreshData();

            //默认方向设置
            if (stockType != null && isDbClick == true)
            {
                // Only a position double-click applies the stock type's default direction. A
                // locked direction survives if the new include list still contains it; otherwise
                // the lock is released and the default is used.
                if (stockType.ClickEntrustDirection != 0)
                {
                    if (!this.cmbEntDirection.IsLocked)
                    {
                        this.cmbEntDirection.Value = stockType.ClickEntrustDirection.ToString();
                    }
                    else
                    {
                        string tmpincludes = string.Format("{0}", this.cmbEntDirection.Includes);
                        // The lookup wraps the saved value in commas. For example, ",1,2,"
                        // contains ",2,", but a list without leading and trailing commas would
                        // miss its first and last entries.
                        if (tmpincludes.Contains("," + entDirection + ","))
                        {
                            this.cmbEntDirection.Value = entDirection;
                        }
                        else
                        {
                            this.cmbEntDirection.IsLocked = false;
                            this.cmbEntDirection.Value = stockType.ClickEntrustDirection.ToString();
                        }
                    }
                }
            }
            else if (!this.cmbEntDirection.IsLocked)
            {
                // Without a double-click default, an unlocked direction falls back to the first
                // item. A locked one keeps whatever value the refreshed list holds.
                cmbEntDirection.ItemIndex = 0;
            }

            //手工触发方向改变包含价格方向控件的数量逻辑
            cmbEntDirection_ValueChanged(null, null);
            this.cmbEntDirection.ValueChanged += this.cmbEntDirection_ValueChanged;

           
        }

        /// <summary>
        /// 委托方向改变逻辑
        /// </summary>
        private void InsDirectChange()
        {
            // An empty direction, such as right after a reset, leaves all settings unchanged.
            if (string.IsNullOrEmpty(this.cmbEntDirection.Value))
            {
                return;
            }

            // EntrustDirectionEx mirrors the direction. GetConfirmMessage uses it to look up the
            // direction name.
            this.insOrderEntity.EntrustDirection = Convert.ToInt32(this.cmbEntDirection.Value);
            this.insOrderEntity.EntrustDirectionEx = insOrderEntity.EntrustDirection;

            //根据方向委托 变更输入框控件颜色
            ChangeNumberControColor(this.cmbEntDirection.Value);

            //判断品种业务
            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            //业务设置
            if (insBusinessEntity != null)
            {
                this.lblnudInsPrice.Clear();
                this.lblnudInsPrice.LabelText = OGlobalDefine.BOND_PRICE_TYPE + CommFunc.GetPriceLabel(insBusinessEntity.PriceInputCaption, insOrderEntity.StockCode, insOrderEntity.MarketNo, BondCacheType.SH_BLOCK_BOND);
                // Decimal places come from the step's text. A step of 0.005 renders as "0.005",
                // length 5 with the point at index 1, giving 5 - 1 - 1 = 3 places.
                this.lblnudInsPrice.DecimalPlaces = insBusinessEntity.PriceInterval.ToString().Length - insBusinessEntity.PriceInterval.ToString().IndexOf(".",  StringComparison.CurrentCulture) - 1;
                this.lblnudInsPrice.Value = 0;
                this.insOrderEntity.InsPrice = this.lblnudInsPrice.ToDouble();
                this.lblnudInsPrice.Increment = Convert.ToDecimal(insBusinessEntity.PriceInterval);

                // The quantity step becomes the business MinVolume. The unit suffix of both the
                // box and the capital-letter label switches to NumUnit.
                this.lblnudInsAmount.Increment = insBusinessEntity.MinVolume;
                this.lblnudInsAmount.NumericUpDownUnit = insBusinessEntity.NumUnit;

                //大写数量显示方向
                this.lblInsAmount.Text = this.lblInsAmount.Text.Substring(0, lblInsAmount.Text.Length - 1) + insBusinessEntity.NumUnit;
            }
            else
            {
                // Without business settings the fallback steps are 0.01 for price and 1 for
                // quantity.
                this.lblnudInsPrice.Increment = 0.01m;
                this.lblnudInsAmount.Increment = 1m;
            }

            //卖出时价格、金额不允许输入
            if (insOrderEntity.EntrustDirection == 10)
            {
                // Any direction other than 10 re-enables price and balance and reattaches the
                // validator. removeHsValidation keeps the handler from being attached or detached
                // twice.
                lblnudInsPrice.Enabled = false;
                lblnudInsBanlance.Enabled = false;
                //价格不做校验
                if (!removeHsValidation)
                {
                    lblnudInsPrice.HSValidating -= lblnudInsPrice_HSValidating;
                    removeHsValidation = true;
                }

            }
            else
            {
                lblnudInsPrice.Enabled = true;
                lblnudInsBanlance.Enabled = true;
                if (removeHsValidation)
                {
                    lblnudInsPrice.HSValidating += lblnudInsPrice_HSValidating;
                    removeHsValidation = false;
                }
            }
            // Availability is refreshed first, because GetInsNumber, reached through
            // InsAmountLeave, passes enAmount to CommFunc.GetEntrustNum.
            this.RunHandlerNow(GetAvailableInfo);

            //方向改变重设数量。
            this.InsAmountLeave();

            //金额步长重设
            this.lblnudInsBanlance.Increment = CommFunc.GetBalanceIncrement(insOrderEntity.MarketNo, insOrderEntity.EntrustDirection);
        }

        /// <summary>
        /// 收到价格行情的模拟
        /// </summary>
        public void QuotePanel_PriceClick(object sender, QuotationChangeEventArgs args)
        {
            // Quote price clicks are ignored until a stock is set, and while the price box is
            // read-only or disabled, as it is for direction 10.
            if (string.IsNullOrWhiteSpace(insOrderEntity.StockCode))
            {
                return;
            }
            if(lblnudInsPrice.ReadOnly || !this.lblnudInsPrice.Enabled)
            {
                return;
            }
            // An unlocked direction is switched from the clicked side: B1 picks "2" or "4" and S1
            // picks "1" or "3". The first of each pair is used when the include list contains
            // EntDirection_SELLUNCASH or EntDirection_SELLUNCASH_TIME.
            if (!this.cmbEntDirection.IsLocked)
            {
                string excludeValue = string.Format("{0}", this.cmbEntDirection.Includes);

                switch (args.PriceType)
                {
                    case PriceTypeEnum.B1:
                        if (excludeValue.Contains("," + OGlobalDefine.EntDirection_SELLUNCASH.ToString() + ",") || excludeValue.Contains("," + OGlobalDefine.EntDirection_SELLUNCASH_TIME.ToString() + ","))
                        {
                            this.cmbEntDirection.Value = "2";
                        }
                        else
                        {
                            this.cmbEntDirection.Value = "4";
                        }
                        break;
                    case PriceTypeEnum.S1:
                        if (excludeValue.Contains("," + OGlobalDefine.EntDirection_SELLUNCASH.ToString() + ",") || excludeValue.Contains("," + OGlobalDefine.EntDirection_SELLUNCASH_TIME.ToString() + ","))
                        {
                            this.cmbEntDirection.Value = "1";
                        }
                        else
                        {
                            this.cmbEntDirection.Value = "3";
                        }
                        break;
                    default:
                        break;
                }
            }

            // After the price is assigned, the Leave logic is called directly, since a code
            // assignment does not move focus. Focus then goes to the quantity box, or to the
            // balance box if quantity is read-only.
            this.lblnudInsPrice.Value = args.Price;
            this.lblnudInsPrice_Leave(null, null);

            if (!this.lblnudInsAmount.ReadOnly)
            {
                this.lblnudInsAmount.Focus();
            }
            else
            {
                if(!this.lblnudInsBanlance.ReadOnly)
                {
                    this.lblnudInsBanlance.Focus();
                }
            }
        }

        /// <summary>
        /// 收到数量的模拟
        /// 行情数量乘以最小交易量
        /// </summary>
        public void QuotePanel_NumClick(object sender, NumClickEventArgs args)
        {
            // If the quantity cannot be edited, the click only moves focus to the balance box when
            // that box is editable.
            if(this.lblnudInsAmount.ReadOnly || !this.lblnudInsAmount.Enabled)
            {
                if (!this.lblnudInsBanlance.ReadOnly)
                {
                    this.lblnudInsBanlance.Focus();
                }
                return;
            }

            // Clicked lot counts are multiplied by MinVolume, or by 100 without settings. For
            // example, 3 lots gives 300 without settings, or 3 × MinVolume with them.
            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            if (insBusinessEntity == null)
            {
                this.lblnudInsAmount.Value = (args.Number * 100);
            }
            else
            {
                this.lblnudInsAmount.Value = args.Number * insBusinessEntity.MinVolume;
            }

            // The Leave logic runs directly so the quantity is rounded and the balance recomputed.
            lblnudInsAmount_Leave(null, null);
        }

        /// <summary>
        /// 收到持仓双击的模拟
        /// </summary>
        public void PositionDoubleClick(object sender, DoubleClickEventArgs args)
        {
            // A null argument is ignored.
            if (args == null)
            {
                return;
            }

            // The stock is set from the position, then InsStockChange(true) runs. The true flag
            // lets the stock type's default direction apply.
            this.cmbStock.SelectedStockCache = args.StockCache;

            InsStockChange(true);

            this.cmbEntDirection.Focus();
        }
        #endregion
        #region 价格、数量、余额修改逻辑

        /// <summary>
        /// 检验股票代码
        /// </summary>
        private void cmbStock_HSValidating(object sender, HSValidatingEventArgs e)
        {
            //股票无效化
            if (this.cmbStock.SelectedStockCache == null)
            {
                // The stock is invalid whenever no cache entry has been resolved, such as typed
                // text that matched no security.
                e.Result = false;
                e.ErrorMessage = Properties.Resources.EmptyErrorMessage;
            }
        }

        /// <summary>
        /// 价格校验
        /// </summary>
        private void lblnudInsPrice_HSValidating(object sender, HSValidatingEventArgs e)
        {
            // Three checks run in order and stop at the first failure: zero price without
            // unlimited support, an out-of-limit price the user declines, then a price off the
            // step.
            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            //价格无效化
            if (!supportUnlimitedPirceValidate(insBusinessEntity))
            {
                e.Result = false;
                e.ErrorMessage = Properties.Resources.SotckTypeErrorMessage;
            }
            else if (!priceValidate(insBusinessEntity))
            {
                e.Result = false;
                e.ErrorMessage = Properties.Resources.PriceErrorMessage;
            }
            else if (!priceInterval(insBusinessEntity))
            {
                e.Result = false;
                e.ErrorMessage = string.Format(Properties.Resources.PriceIntervalErrorMessage, insBusinessEntity.PriceInterval);
            }
        }

        /// <summary>
        /// Quantity must be positive. The error message is the box's label text followed by the
        /// empty-value text.
        /// </summary>
        private void lblnudInsAmount_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (((OLabelNumericUpDown)sender).Value <= 0)
            {
                e.Result = false;
                e.ErrorMessage = ((OLabelNumericUpDown)sender).LabelText + Properties.Resources.EmptyErrorMessage;
                return;
            }

            // Reached only when Value is above zero, so this covers a value whose Int64 conversion
            // is not positive. Send-order business skips the check; otherwise a zero effective
            // price fails.
            if (this.lblnudInsAmount.ToInt64() <= 0)
            {
                InsBusinessEntity insBusinesslocalInfo = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);
                if (insBusinesslocalInfo != null && insBusinesslocalInfo.TargetTypeList == OGlobalDefine.BUSSINES_MARKETCODE_SENDORDER)
                {
                    return;
                }

                //限价买入输入无效
                if (InsComm.DoubleEqualZero(GetRealPrice()))
                {
                    e.Result = false;
                    e.ErrorMessage = Properties.Resources.PriceGetErrorMessage;
                }
            }
        }

        /// <summary>
        /// 交易员选择事件
        /// </summary>
        private void cmbTrader_HSValidating(object sender, HSValidatingEventArgs e)
        {
            // The chosen operator is copied into the entity during validation. When 310005 matches
            // it is forced to 0 and never fails; otherwise a non-positive operator number fails.
            this.insOrderEntity.TradeOperator = this.cmbTrader.OperatorNo;

            if (SysParam.Company_Param_310005 == OGlobalDefine.OPERATOR_CTRL_TRADER)
            {
                this.insOrderEntity.TradeOperator = 0;
                return;
            }

            if (this.insOrderEntity.TradeOperator <= 0)
            {
                e.Result = false;
                e.ErrorMessage = Properties.Resources.TraderErrorMessage;
            }
        }

        /// <summary>
        /// 价格支持为市价时，可以无限制
        /// </summary>
        private bool supportUnlimitedPirceValidate(InsBusinessEntity insBusinessEntity)
        {
            // No business settings means no restriction, and a positive price always passes. A
            // zero price passes only when SupportUnlimitedPrice is set.
            if (insBusinessEntity == null)
            {
                return true;
            }

            if (insBusinessEntity.SupportUnlimitedPrice)
            {
                return true;
            }

            if (this.lblnudInsPrice.ToDouble() > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 价格合法性检验
        /// </summary>
        private bool priceValidate(InsBusinessEntity insBusinessEntity)
        {
            // Returns true without a prompt when the snapshot is invalid, the stock is empty,
            // either limit is zero, the box is read-only, the send-order caption is used, or an
            // unlimited-price business has zero price.
            double price = this.lblnudInsPrice.ToDouble();
            IQuotationCache snapShot = GContext.Get<IH5Service>().GetSnapShot(insOrderEntity.StockCode, insOrderEntity.MarketNo);
            if (!snapShot.Valid)
            {
                return true;
            }

            double upPrice = snapShot.UplimitedPrice;
            double downPrice = snapShot.DownlimitedPrice;

            if (string.IsNullOrEmpty(insOrderEntity.StockCode))
            {
                return true;
            }

            if (InsComm.DoubleEqualZero(upPrice) || InsComm.DoubleEqualZero(downPrice))
            {
                return true;
            }

            if (lblnudInsPrice.ReadOnly)
            {
                return true;
            }

            if (insBusinessEntity != null)
            {
                //市价买卖不验证
                if (insBusinessEntity.PriceInputCaption == Properties.Resources.SendOrderTypePrice)
                {
                    return true;
                }
                else if (insBusinessEntity.SupportUnlimitedPrice && InsComm.DoubleEqualZero(price))
                {
                    return true;
                }
            }

            // A price outside the limits asks the user: no fails validation, yes accepts the
            // price. For example, with limits 9.00 to 11.00, a price of 11.50 prompts with 11.5
            // and 11.
            bool isOk = true;

            //价格验证
            if (price > upPrice)
            {
                isOk = OMsgBoxUtility.ShowConfirmYesNo(FindForm(), string.Format(Properties.Resources.HighPriceError, price, upPrice), FocusedMessageBoxButton.Button1);
            }
            else if (price < downPrice)
            {
                isOk = OMsgBoxUtility.ShowConfirmYesNo(FindForm(), string.Format(Properties.Resources.LowPriceError, price, downPrice), FocusedMessageBoxButton.Button1);
            }

            return isOk;
        }

        /// <summary>
        /// 价格步长校验
        /// </summary>
        private bool priceInterval(InsBusinessEntity insBusinessEntity)
        {
            // Accepts a remainder of about zero, or about equal to the step. The second case
            // covers floating-point remainders that land just below the step instead of at 0.
            return (insBusinessEntity == null || InsComm.DoubleEqualZero(this.lblnudInsPrice.ToDouble() % insBusinessEntity.PriceInterval) || InsComm.DoubleEqualZero(this.lblnudInsPrice.ToDouble() % insBusinessEntity.PriceInterval - insBusinessEntity.PriceInterval));//刚好等于被整除数
        }

        /// <summary>
        /// 数量金额有效性检验
        /// </summary>
        private bool AmountAndBanlanceValidate()
        {
            //A股最小数量30万股，最小金额200万
            if (insOrderEntity.StockTypeId == 1)
            {
                if (insOrderEntity.InsAmount < 300000L || insOrderEntity.InsBalance < 2000000d)
                {
                    string msg = Properties.Resources.StockAAmountAndBanlanceError;

                    OMsgBoxUtility.ShowTips(FindForm(), msg, true);

                    return false;
                }
            }

            //上海债券、基金最小数量200万份，最小金额200万
            if (insOrderEntity.MarketNo == 1 && insOrderEntity.StockTypeId != 1)
            {
                if (insOrderEntity.InsAmount < 2000000L || insOrderEntity.InsBalance < 2000000d)
                {
                    string msg = Properties.Resources.BondSHAmountAndBanlanceError;

                    OMsgBoxUtility.ShowTips(FindForm(), msg, true);

                    return false;
                }
            }

            //SZ债券、基金最小数量5000张，最小金额50万
            if (insOrderEntity.MarketNo == 2 && insOrderEntity.StockTypeId != 1)
            {
                if (insOrderEntity.InsAmount < 5000L || insOrderEntity.InsBalance < 500000d)
                {
                    string msg = Properties.Resources.BondSZAmountAndBanlanceError;

                    OMsgBoxUtility.ShowTips(FindForm(), msg, true);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 收集下单信息
        /// </summary>
        private void CheckStockIns()
        {
            // The contact is looked up by the rival box's LinkManNo and supplies the phone number
            // and contact name below.
            O.BizCommon.Cache.ITradeRivalLinkmanCache linkman = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().TradeRivalLinkman.GetPK(this.rivalSelect1.LinkManNo, true);

            //委托日期
            this.insOrderEntity.BeginDate = this.insDate.Visible ? this.insDate.DateIntegerValue : GContext.Get<IAppSession>().BizDate.ShBizDate;
            // With the date row visible, both dates come from the picker. Otherwise begin is the
            // session date and due is InsComm.GetBusinessDate().
            this.insOrderEntity.DueDate = this.insDate.Visible ? this.insDate.DateIntegerValue : InsComm.GetBusinessDate();

            //对手方信息
            this.insOrderEntity.Contact = linkman.PhoneNo;
            this.insOrderEntity.DirectOperator = 0;
            this.insOrderEntity.OpponentSeat = this.txtOpponentSeat.Value;
            this.insOrderEntity.OpponentContact = linkman.Linkman;
            this.insOrderEntity.TradeRivalNo = this.rivalSelect1.TradeRivalNo;
            this.insOrderEntity.ContactId = this.rivalSelect1.LinkManNo;

            //交易员
            this.insOrderEntity.TradeOperator = this.cmbTrader.Visible ? this.cmbTrader.OperatorNo : 0;

            //协议号、备注
            this.insOrderEntity.AgreenmentNO = this.txtAgreementNumber.Value;
            // The remark is read from the combo's Text, so free text typed there is sent as it
            // stands.
            this.insOrderEntity.Remark = this.cmbInsRemarkForBlock.Text;
        }

        #endregion
        #region 价格计算逻辑

        /// <summary>
        /// 数量变化逻辑
        /// </summary>
        private void InsAmountLeave()
        {
            // GetInsNumber caps and rounds the typed amount, and the result is written back so the
            // box shows exactly what will be sent. For example, 123456789 is first capped to
            // 99999999.
            insOrderEntity.InsAmount = GetInsNumber(Convert.ToInt64(this.lblnudInsAmount.Value));

            this.lblnudInsAmount.Value = insOrderEntity.InsAmount;
            //重算金额
            this.CalculateInsBalance();
        }

        /// <summary>
        /// 金额变化逻辑
        /// </summary>
        private void InsBalanceChange()
        {
            //大写数量金额
            if (this.lblnudInsBanlance.Value >= 10000)
            {
                // Balances of 10000 or more use the multi-unit big money form with two decimals.
                // Smaller ones use Chinese money text. Both append OGlobalDefine.UNIT.
                this.lblInsBalance.Text = NumberHelper.DisplayMoney(this.lblnudInsBanlance.Value, MoneyShowStyle.MoreUnitBigNumber, 2) + OGlobalDefine.UNIT;
            }
            else
            {
                this.lblInsBalance.Text = ChineseNumberHelper.DisplayValue(this.lblnudInsBanlance.Value, DisplayType.MoneyValue, OGlobalDefine.UNIT);
            }
        }

        /// <summary>
        ///  价格修改逻辑
        /// </summary>
        private void insPriceLeave()
        {
            // Availability is refreshed before recalculating, because for some directions
            // GetAvailableAmount divides cash by InsPrice.
            this.insOrderEntity.InsPrice = this.lblnudInsPrice.ToDouble();

            this.RunHandlerNow(GetAvailableInfo);

            this.CalculateInsBalance();
        }

        /// <summary>
        /// 重新计算金额
        /// </summary>
        private void CalculateInsBalance()
        {
            // The balance is left unchanged until fund, asset and stock are all set.
            if (insOrderEntity.FundId == 0 || insOrderEntity.AssetId == 0 || string.IsNullOrWhiteSpace(insOrderEntity.StockCode))
            {
                return;
            }

            // Balance equals entity amount times effective price. For example, 300000 × 10.5 =
            // 3150000; under BalanceCalcMode "2" it is 300000 × 100 = 30000000.
            insOrderEntity.InsBalance = insOrderEntity.InsAmount * GetRealPrice();
            this.lblnudInsBanlance.Value = Convert.ToDecimal(insOrderEntity.InsBalance);
        }

        /// <summary>
        /// 异步 获取可用
        /// </summary>
        [AutoRunGroup(AutoRunGroup.InsOrder1)]
        private void GetAvailableInfo()
        {
            //获取可卖数量
            enAmount = GetAvailableAmount();

            // The quantity is kept in enAmount for btnOrder_Click and GetInsNumber, then formatted
            // into display rows and broadcast.
            AvailableEventArgs available = GetAvailable(enAmount);

            InitAvailableInfo(enAmount, available);
        }

        /// <summary>
        /// 初始化可卖信息
        /// </summary>
        private void InitAvailableInfo(long value, AvailableEventArgs args)
        {
            // Each refresh raises AvailableChanged with the new rows and keeps them as
            // localOldAvailableInfo.
            this.localAvailableChanged(this, args);

            this.localOldAvailableInfo = args;
        }

        /// <summary>
        /// 获取可用逻辑
        /// </summary>
        /// <param name="value"></param>
        private AvailableEventArgs GetAvailable(long value)
        {
            // Shows "--" without a stock and a positive market. Otherwise the amount is rounded
            // down in multi-unit form with two decimals, so the displayed value never exceeds the
            // real one.
            string availableValue = string.Empty;
            if (!string.IsNullOrEmpty(insOrderEntity.StockCode) && insOrderEntity.MarketNo > 0)
            {
                availableValue = NumberHelper.DisplayNumber(value, MoneyShowStyle.MoreUnitBigNumber, 2, RoundMode.RoundDown);
            }
            else
            {
                availableValue = "--";
            }

            //设置字段值
            System.Drawing.Color crileColor = System.Drawing.Color.Black;
            System.Drawing.Color valueColor = System.Drawing.Color.Black;

            AvailableEventArgs args = new AvailableEventArgs();
            //获取业务设置
            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            // EnabledInfoMode picks the rows. Modes 1, 2 and 10 add one row labelled 可卖, 可用 or 可买;
            // 14 and 15 add that row plus 期间利息. Other modes, or no settings, give an empty list.
            if (insBusinessEntity != null)
            {
                switch (insBusinessEntity.EnabledInfoMode)
                {
                    case 1://可卖
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "可卖",
                            Value = availableValue,
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        break;
                    case 2://可用
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "可用",
                            Value = availableValue,
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        break;
                    case 10://可买
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "可买",
                            Value = availableValue,
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        break;
                    case 14://可卖、期间利息
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "可卖",
                            Value = availableValue,
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        // Interest comes from the presenter for a picked date other than the
                        // business date, and from the bond cache's BondInterest otherwise.
                        // GetRealPrice makes the same choice for net-price bonds.
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "期间利息",
                            Value = insDate.Visible && insDate.DateIntegerValue != GContext.Get<IAppSession>().BizDate.ShBizDate ? localPres.GetAssureInterest(FindForm(), insOrderEntity.StockCode, insOrderEntity.MarketNo, insDate.DateIntegerValue).ToString() : GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(insOrderEntity.StockCode,insOrderEntity.MarketNo,false).BondInterest.ToString(),
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        break;
                    case 15://可用、期间利息
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "可用",
                            Value = availableValue,
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        args.AvailableInfos.Add(new AvailableShow
                        {
                            CrileText = "期间利息",
                            Value = insDate.Visible && insDate.DateIntegerValue != GContext.Get<IAppSession>().BizDate.ShBizDate ? localPres.GetAssureInterest(FindForm(), insOrderEntity.StockCode, insOrderEntity.MarketNo, insDate.DateIntegerValue).ToString() : GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(insOrderEntity.StockCode, insOrderEntity.MarketNo, false).BondInterest.ToString(),
                            CrileTextColor = crileColor,
                            ValueColor = valueColor
                        });
                        break;
                    default:
                        break;
                }
            }

            return args;
        }
        /// <summary>
        /// 获取可用数量
        /// </summary>
        private long GetAvailableAmount()
        {
            //市场方向股票均需要获取
            if (insOrderEntity.StockCode != string.Empty && insOrderEntity.AssetId != 0 && insOrderEntity.EntrustDirection != 0)
            {
                // Directions 2, 4 and 10 ask the presenter. Other directions return T0 cash
                // divided by price, truncated; for example, 1000000 / 10.3 gives 97087.
                if (insOrderEntity.EntrustDirection == 2 || insOrderEntity.EntrustDirection == 4 || insOrderEntity.EntrustDirection == 10)
                {
                    EnAmountIn amountIn = new EnAmountIn
                    {
                        CompanyNo = insOrderEntity.CompanyNo,
                        OperatorNo = insOrderEntity.OperatorNo,
                        FundId = insOrderEntity.FundId,
                        AssetId = insOrderEntity.AssetId,
                        CombiId = insOrderEntity.CombiId,
                        MarketNo = insOrderEntity.MarketNo,
                        ReportCode = insOrderEntity.StockCode,
                        EntrustDirection = insOrderEntity.EntrustDirection,
                        Price = insOrderEntity.InsPrice,
                    };

                    EnAmountOut amountOut = localPres.GetAvailbleAmount(amountIn);

                    // A non-empty StockCodeEx returned by the presenter replaces the entity's
                    // stock code.
                    if (!string.IsNullOrWhiteSpace(amountOut.StockCodeEx))
                    {
                        insOrderEntity.StockCode = amountOut.StockCodeEx;
                    }

                    return amountOut.AvailableAmount;
                }
                else
                {
                    // With a zero price no division is attempted and the method falls through to
                    // 0.
                    if (insOrderEntity.InsPrice != 0)
                    {
                        return (long)(GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszInsAvail.GetPK(insOrderEntity.FundId, insOrderEntity.AssetId, false).T0CashAvailableValue / insOrderEntity.InsPrice);
                    }
                }
            }

            // A missing stock, asset or direction also yields 0.
            return 0;
        }

        /// <summary>
        /// 获取实际价格
        /// </summary>
        private double GetRealPrice()
        {
            // Read from the box rather than the entity, so it reflects unsaved edits. The snapshot
            // lookup below is made with requiredValid false.
            double price = lblnudInsPrice.ToDouble();
            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            return GetRealPrice(price, insBusinessEntity, insOrderEntity.MarketNo, insOrderEntity.StockCode, false);
        }

        /// <summary>
        /// 获取实际价格
        /// </summary>
        private double GetRealPrice(double price, InsBusinessEntity insBusinessEntity, int marketNo, string stockCode, bool requiredValid = true)
        {
            // A zero price falls back to the snapshot's last price, or to the previous close when
            // the last price is zero. An invalid snapshot leaves it at 0.
            if (price == 0)
            {
                IQuotationCache snap = GContext.Get<IH5Service>().GetSnapShot(stockCode, marketNo, requiredValid);
                if (snap.Valid)
                {
                    //最新价越界验证
                    if (InsComm.DoubleEqualZero(snap.LastPrice))
                    {
                        price = snap.PreClosePrice;
                    }
                    else
                    {
                        price = snap.LastPrice;
                    }
                }
            }

            if (insBusinessEntity == null)
            {
                return price;
            }

            // Mode "1" makes the price 0, mode "2" fixes it at 100, and mode "3" adds interest for
            // net-price bonds. For example, mode 3 with price 99.5 and interest 1.2 gives 100.7.
            switch (insBusinessEntity.BalanceCalcMode)
            {
                case "1":
                    price = 0;
                    break;
                case "2":
                    price = 100;
                    break;
                case "3":
                    if (GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(stockCode, marketNo, false).IsNetPriceTrade)
                    {
                        //如果是净价交易  检查是否有期间利息
                        if (!this.insDate.Visible || insDate.DateIntegerValue == GContext.Get<IAppSession>().BizDate.ShBizDate)
                        {
                            price = price + GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().ShszBond.GetPK(stockCode, marketNo, false).BondInterest;
                        }
                        else
                        {
                            price = price + localPres.GetAssureInterest(FindForm(), stockCode, marketNo, insDate.Visible ? insDate.DateIntegerValue : GContext.Get<IAppSession>().BizDate.ShBizDate);
                        }
                    }
                    break;
                default:
                    break;
            }

            return price;
        }

        #endregion 价格、数量、余额修改逻辑
        #region 下单区函数

        /// <summary>
        /// 保存对手方席位
        /// </summary>
        private void saveOpponentRecord()
        {
            // Moves the seat to the front of the shared list, then persists the whole record
            // through the presenter.
            DealWithList(BlockOpponentRecordEntity.Instance.OpponentSeatList, this.txtOpponentSeat.Value);

            localPres.OpponentRecordSave(BlockOpponentRecordEntity.Instance);
        }

        private void DealWithList(List<string> args,string value)
        {
            if(!string.IsNullOrWhiteSpace(value))
            {
                args.Reverse();
                if(!args.Contains(value))
                {
                    args.Add(value);
                }
                else
                {
                    args.Remove(value);
                    args.Add(value);
                }

                if (args.Count > OPPONENT_RECORD_MAX_COUNT)
                {
                    args.RemoveAt(0);
                }

                args.Reverse();
            }
        }

        /// <summary>
        /// 重置下单区
        /// </summary>
        private void ResetInsInfo()
        {
            //股票
            this.cmbStock.ClearStockCode();
            // The stock box and the entity's stock fields are cleared together.
            this.insOrderEntity.StockClear();

            //委托方向
            if (!this.cmbEntDirection.IsLocked)
            {
                // A locked direction survives a reset. Otherwise the list is reset, re-filtered to
                // INS_JCBLOCK_DIRECTION, and both entity direction fields are zeroed.
                this.cmbEntDirection.Reset();
                //重新加载小方向过滤
                this.cmbEntDirection.Includes = OGlobalDefine.INS_JCBLOCK_DIRECTION;
                this.insOrderEntity.EntrustDirection = 0;
                this.insOrderEntity.EntrustDirectionEx = 0;
            }

            //价格
            this.lblnudInsPrice.Clear();
            this.insOrderEntity.InsPrice = 0;

            //数量、金额
            this.lblnudInsAmount.Clear();
            this.lblnudInsBanlance.Clear();
            this.insOrderEntity.InsAmount = 0L;
            this.insOrderEntity.InsBalance = 0d;

            //对手方席位
            this.txtOpponentSeat.Clear();

            //协议号
            this.txtAgreementNumber.Clear();

			//刷新席位的记录
            InitOpponentRecord();

            //对手方记录id
            this.insOrderEntity.TradeRivalNo = 0;

            //对手方联系人记录id
            this.insOrderEntity.ContactId = 0;

            //对手方记录数据
            this.rivalSelect1.Reset();

            //联系方式
            this.insOrderEntity.Contact = "";

            //备注
            this.insOrderEntity.InsMemo = "";

            //对手方联系人
            this.insOrderEntity.OpponentContact = "";

            //对手方席位
            this.insOrderEntity.OpponentSeat = "";

            //协议号
            this.insOrderEntity.AgreenmentNO = "";

            insOrderEntity.InsPriority = 0;

            insPriRadioBtnList.ItemValue = 0;

            // The balance box is made read-only again, matching its designer setting.
            this.lblnudInsBanlance.ReadOnly = true;

            //刷新可用区域
            this.RunHandlerNow(this.GetAvailableInfo);

            // Input colours return to the default style, undoing ChangeNumberControColor.
            this.lblnudInsAmount.SaleStype = SaleStyle.Default;
            this.lblnudInsBanlance.SaleStype = SaleStyle.Default;
            this.lblnudInsPrice.SaleStype = SaleStyle.Default;

            //焦点
            cmbStock.Focus();
        }

        #endregion 下单区函数
        #region 结果处理

        /// <summary>
        /// 下单结果处理
        /// </summary>
        public void OrderResult(BlockInsOut args)
        {
            // Presenter callbacks can arrive off the UI thread, so the call re-enters itself on
            // the UI thread through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<BlockInsOut>(OrderResult), args);
                return;
            }

            // The result dialog is built from the entity before any reset. Its Amount receives the
            // balance and its Value the quantity.
            ResultForm resultForm = new ResultForm
            {
                Id = args.InsId,
                FundID = this.insOrderEntity.FundId,
                AssetID = insOrderEntity.AssetId,
                CombiID = insOrderEntity.CombiId,
                ReportCode = insOrderEntity.StockCode,
                MarkerNo = insOrderEntity.MarketNo,
                StockType = insOrderEntity.StockTypeId,
                EntrustDirection = insOrderEntity.EntrustDirection,
                Price = insOrderEntity.InsPrice,
                Amount = insOrderEntity.InsBalance,
                Value = insOrderEntity.InsAmount,
                ErrorNo = args.ErrorNo,
                ErrorInfo = args.ErrorInfo,
                InsPriority = insOrderEntity.InsPriority
            };

            btnOrder.Enabled = true;

            // Success refreshes funds and holdings, saves the seat and resets the form. Failure
            // keeps the inputs and refocuses an editable box. The result dialog shows in both
            // cases.
            if (args.ErrorNo == 0)
            {
                if(this.localInsFundInfo != null)
                {
                    this.localInsFundInfo.Refresh();
                }

                if(this.localAvailableNumRefresh != null)
                {
                    localAvailableNumRefresh();
                }
                //刷新对手方席位缓存
                this.saveOpponentRecord();

                //只有下单成功后才重置
                this.ResetInsInfo();
            }
            else
            {
                //有错误的设置焦点
                SetFailFocus();
            }

            List<ResultForm> resultForms = new List<ResultForm> { resultForm };
            ResultForm.Show(FindForm(), resultForms, true);
        }

        /// <summary>
        /// 可用不足的提示
        /// </summary>
        /// <returns>True---确认无风险下单,False---取消下单。</returns>
        public bool AvailableWarning(string args)
        {
            if (this.InvokeRequired)
            {
                // A synchronous Invoke is used so the caller receives the user's answer.
                return (bool)this.Invoke(new Func<string, bool>(this.AvailableWarning), args);
            }

            string title = "下单金额大于可用金额";

            // The text is split on commas with empty parts dropped, and the second part minus its
            // last character is shown. For example, "a,b;" shows "b".
            string[] context = args.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            string message = context[1];
            message = message.Substring(0, message.Length - 1);

            bool isOk = OMsgBoxUtility.ShowConfirmYesNo(FindForm(), title, FocusedMessageBoxButton.Button0, true, message);

            if (isOk == false)
            {
                //设置下单的可用状态，质押等界面跳出可用不足提示时 会停住，需要手动点下单按钮。
                btnOrder.Enabled = true;
                btnOrder.Focus();
            }

            return isOk;
        }

        /// <summary>
        /// 风控触发的确认
        /// </summary>
        /// <returns>True---确认无风险下单,False---取消下单。</returns>
        public bool OrderRiskConfirm(List<RuleInfo> args)
        {
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new Func<List<RuleInfo>, bool>(this.OrderRiskConfirm), args);
            }

            // Highlighting applies when the RiskFocus setting equals OPERATOR_CTRL_TRADER.
            bool highLight = InsParam.Intance.RiskFocus == OGlobalDefine.OPERATOR_CTRL_TRADER;

            // RuleJudge decides whether to proceed. On refusal the order button is re-enabled and
            // focused so the user can try again.
            if(O.EquityCommon.RuleJudge.Judge(args, 1, true, TriggerRuleSource.OrderPanel, FindForm(), highLight, string.Empty, string.Empty, string.Empty, string.Empty))
            {
                return true;
            }
            else
            {
                btnOrder.Enabled = true;
                btnOrder.Focus();

                return false;
            }
        }

        /// <summary>
        /// 设置失败的焦点转移
        /// </summary>
        private void SetFailFocus()
        {
            // Focus goes to the quantity box when it is editable, otherwise to the balance box
            // when that one is editable.
            if (!lblnudInsAmount.ReadOnly)
            {
                lblnudInsAmount.Focus();
            }
            else
            {
                if (!lblnudInsBanlance.ReadOnly)
                {
                    lblnudInsBanlance.Focus();
                }
            }
        }

        /// <summary>
        /// 下单等异常处理
        /// </summary>
        public void FailHandle(Exception ex)
        {
            if (InvokeRequired)
            {
                // Uses BeginInvoke, so unlike the other callbacks the calling thread does not wait
                // for the error dialog.
                BeginInvoke(new Action<Exception>(FailHandle), ex);
                return;
            }

            btnOrder.Enabled = true;

            OMsgBoxUtility.ShowException(FindForm(), ex, true);
        }

        #endregion 结果处理
        #region public

        /// <summary>
        /// 异步加载
        /// </summary>
        public void AsyncOnload()
        {
            // Returns without doing anything if the control is already disposed or disposing.
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (InvokeRequired)
            {
                // Re-enters synchronously on the UI thread before touching any controls.
                Invoke(new Action(AsyncOnload));
                return;
            }

            //初始化基金下拉菜单
            this.cmbFund.RefreshData();

            //市场过滤
            this.cmbStock.MarketLimit = BlockInsComm.GetMarkets();

            //产品过滤
            this.cmbStock.StockTypeLimit = BLOCK_STOCK_TYPE_LIMITE;

            //方向
            this.cmbEntDirection.RefreshData();

            //大宗交易方向过滤
            this.cmbEntDirection.Includes = OGlobalDefine.INS_JCBLOCK_DIRECTION;

            //初始化对手方
            this.rivalSelect1.Reset();

            //初始化席位记录和上次记录
            this.InitOpponentRecord();

            // Runs after the fund list is loaded so remembered ids can be matched. It also clears
            // isInitState.
            this.InitLastRecord();

            // GetAvailableInfo is registered for repeated runs with the value 500000. Close
            // removes it again.
            this.RegisterVisibleAutoRunHandler(this.GetAvailableInfo, 500000, false);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Stops the registered refresh and persists the remembered fund, unit and lock states.
            this.RemoveHandler(GetAvailableInfo);

            SingleInsLastRecordEntity.Instance.Save();
        }

        #endregion
        #region 辅助函数

        /// <summary>
        /// 根据方向改变值输入框颜色
        /// </summary>
        private void ChangeNumberControColor(string direction)
        {
            //委托方向
            if (BlockCommonFunc.IsBuyDirection(direction))
            {
                // Buy directions and sell directions get their own colours. Any other direction
                // falls back to the buy colours.
                this.lblnudInsAmount.SaleStype = SaleStyle.Buy;
                this.lblnudInsBanlance.SaleStype = SaleStyle.Buy;
                this.lblnudInsPrice.SaleStype = SaleStyle.Buy;
            }
            else if (BlockCommonFunc.IsSellDirection(direction))
            {
                this.lblnudInsAmount.SaleStype = SaleStyle.Sale;
                this.lblnudInsBanlance.SaleStype = SaleStyle.Sale;
                this.lblnudInsPrice.SaleStype = SaleStyle.Sale;
            }
            else
            {
                this.lblnudInsAmount.SaleStype = SaleStyle.Buy;
                this.lblnudInsBanlance.SaleStype = SaleStyle.Buy;
                this.lblnudInsPrice.SaleStype = SaleStyle.Buy;
            }
        }

        /// <summary>
        /// 下单确认获取信息
        /// </summary>
        private string GetConfirmMessage()
        {
            // The message is built line by line from resource formats, each given
            // Environment.NewLine as its last argument.
            StringBuilder confirmMessage = new StringBuilder();

            //品种
            confirmMessage.AppendFormat(Properties.Resources.InsCodeAndName, insOrderEntity.StockCode, insOrderEntity.StockName, Environment.NewLine);

            //方向
            confirmMessage.AppendFormat(Properties.Resources.InsDirection, GContext.Get<O.BizCommon.Cache.IClientCacheReader>().EntrustDirectionDefine.GetPK(insOrderEntity.EntrustDirectionEx, false).EntrustDirectionName, Environment.NewLine);

            //只有价格方向（如逆回购）需要显示价格的获取方式
            ISpotTradeStockTypeCache stockType = StockTypeComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId);

            // The price unit comes from stock type settings and is empty otherwise. The quantity
            // unit defaults to OGlobalDefine.UNIT and is replaced by NumUnit when business
            // settings exist.
            string priceUnit = "";
            string amountUnit = OGlobalDefine.UNIT;
            if (stockType != null)
            {
                priceUnit = stockType.PriceUnit;
            }

            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            //有业务要获取业务字段，无业务使用原逻辑
            if (insBusinessEntity != null)
            {
                confirmMessage.AppendFormat(Properties.Resources.InsPrice, CommFunc.GetPriceLabel(insBusinessEntity.PriceInputCaption.Trim(), insOrderEntity.StockCode, insOrderEntity.MarketNo, BondCacheType.SH_BLOCK_BOND), GetPriceMessage(insBusinessEntity.SupportUnlimitedPrice, insOrderEntity.InsPrice, insBusinessEntity.PriceInterval, priceUnit), Environment.NewLine);

                amountUnit = insBusinessEntity.NumUnit;
            }
            else
            {
                confirmMessage.AppendFormat(Properties.Resources.InsPriceOld, GetPriceMessage(false, insOrderEntity.InsPrice, 0d, priceUnit), Environment.NewLine);
            }

            //数量
            confirmMessage.AppendFormat(Properties.Resources.InsAmount, insOrderEntity.InsAmount == 0 ? "--" : NumberHelper.DisplayMoney(insOrderEntity.InsAmount, 0) + Properties.Resources.BlockOutstanding + amountUnit, Environment.NewLine);

            //金额
            confirmMessage.AppendFormat(Properties.Resources.InsBalance, InsComm.DoubleEqualZero(insOrderEntity.InsBalance) ? "--" : NumberHelper.DisplayMoney(insOrderEntity.InsBalance, 2) + Properties.Resources.BlockYuan, Environment.NewLine);

            //产品或组合
            confirmMessage.AppendFormat(Properties.Resources.InsFund, GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Fund.GetPK(insOrderEntity.FundId, false).FundName, Environment.NewLine);

            // The last line names the combination or the asset, depending on the operator's
            // CombiEnable setting, and has no trailing newline.
            if (GContext.Get<IAppSession>().OperatorInfo.CombiEnable)
            {
                confirmMessage.AppendFormat(Properties.Resources.InsCombi, GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Combi.GetPK(insOrderEntity.CombiId, false).CombiName);
            }
            else
            {
                confirmMessage.AppendFormat(Properties.Resources.InsAsset, GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Asset.GetPK(insOrderEntity.AssetId, false).AssetName);
            }

            return confirmMessage.ToString();
        }

        private string GetPriceMessage(bool supportUnlimitedPrice, double price, double priceInterval, string priceUnit)
        {
            // The format is derived from the step by turning 1 and 5 into 0. A step of 0.005 gives
            // "0.000", so 10.5 shows as 10.500; a step of 0 gives "0", an integer.
            if (!InsComm.DoubleEqualZero(price))
            {
                //保证显示格式为步长显示
                string format = priceInterval.ToString().Replace('1', '0').Replace('5', '0');

                return string.Format(Properties.Resources.InsPriceFormat, price.ToString(format), priceUnit);
            }
            else if (supportUnlimitedPrice)
            {
                // A zero price shows the new-order price text when unlimited prices are supported,
                // and "--" otherwise.
                return Properties.Resources.PriceTypeNewOrder;
            }
            else
            {
                return "--";
            }
        }

        /// <summary>
        /// 设置校验组
        /// </summary>
        private void SetValidateGroup(OFlatButton validateButton, OLabelNumericUpDown control)
        {
            string groupValue = validateButton.ValidateGroup;

            if (control.ReadOnly)
            {
                groupValue = string.Empty;
            }

            validateButton.SetValidateGroup(control, groupValue);
        }

        /// <summary>
        /// 补齐数量
        /// </summary>
        private long GetInsNumber(long num)
        {
            //超过8位数取最大值
            if (num > 99999999)
            {
                // Quantities are capped at 99999999 before any rounding.
                num = 99999999;
            }

            StockNumberMode local = StockNumberMode.A8WithUnique1;

            // Stock type 1 with direction 1 or 2 returns the capped number without rounding.
            if (insOrderEntity.StockTypeId == 1)
            {
                if (insOrderEntity.EntrustDirection == 1 || insOrderEntity.EntrustDirection == 2)
                {
                    return num;
                }
            }

            //补齐到最小下单量
            long validateNum = CommFunc.GetEntrustNum(insOrderEntity.MarketNo, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection, enAmount, Convert.ToInt64(num), local, false);

            InsBusinessEntity insBusinessEntity = BlockInsComm.GetBusiness(insOrderEntity.MarketNo, tradePlatform, insOrderEntity.StockTypeId, insOrderEntity.EntrustDirection);

            // Other cases are rounded by CommFunc.GetEntrustNum using enAmount. If the result
            // exceeds the cap, one MinVolume is subtracted; for example, 100000000 with MinVolume
            // 100 gives 99999900.
            if (validateNum <= 99999999)
            {
                return validateNum;
            }

            return validateNum - insBusinessEntity.MinVolume;
        }
        #endregion 辅助函数
    }
}
