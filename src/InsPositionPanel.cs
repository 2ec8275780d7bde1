/*
 * A WinForms user control that lists spot positions from the client's shared position cache in a
 * DevExpress grid. Outside design mode, OnLoad builds a cache view controller that pulls items
 * from the spot position cache, keeps only those that pass CacheFilter, and orders them by stock
 * code. AssetChanged stores the asset and combi ids that CacheFilter reads, then asks the
 * controller to refresh. The presenter created in the constructor handles server reloads and calls
 * back through the IBlockPositionPanelView members to set a wait cursor, refresh the grid or
 * report errors. Grid events change cell text and status colours, and a double-click on a row
 * raises PositionDoubleClick with that row's stock cache.
 */
namespace O.BizControl.Block
{
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using O.BizCommon.Cache;
    using O.BizCommon.EquityCache;
    using O.BizControl.BaseControl;
    using O.BizControl.GridControls;
    using O.Common.GlobalContext;
    using O.Common.Public;
    using O.Common.Skin;
    using O.EquityCommon;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    [ToolboxItem(true)]
    public class InsPositionPanel : OUserControl, IBlockPositionPanelView
    {
        public delegate void DoubleClickEventHandler(object sender, DoubleClickEventArgs args);

        private const string COMMON_CATEGORY = "业务控件扩展事件";
        private IContainer components;
        private OGridControl gcPosition;
        private OGridView gvPosition;
        private OPanel oPanel1;

        private IBlockPositionPresenter _positionPresenter;

        /// <summary>
        /// Field names of the columns whose display text gvPosition_CustomColumnDisplayText may
        /// replace with a dash.
        /// </summary>
        private string[] displayTextFieldName;
        private int localAssetId;
        /// <summary>
        /// Backing delegate for PositionDoubleClick; it stays null until a handler subscribes,
        /// which is why the double-click handler checks it.
        /// </summary>
        private InsPositionPanel.DoubleClickEventHandler localPositionDoubleClick;

        private List<InsPositionViewModel> localDataSource
        {
            get
            {
                // If the grid holds no List<InsPositionViewModel>, a fresh empty list is returned;
                // it is not attached to the grid, so adding items to it does not change what is
                // shown.
                List<InsPositionViewModel> source = this.gcPosition.DataSource as List<InsPositionViewModel>;
                if (source == null)
                {
                    return new List<InsPositionViewModel>();
                }
                return source;
            }
        }

        public InsPositionPanel()
        {
            this.displayTextFieldName = new string[] { "LongPosition", "ShawPosition" };
            // The presenter is only created at run time, so RefreshData needs a non-design-mode
            // instance.
            if (!FormHelper.IsDesignMode())
            {
                this._positionPresenter = new BlockPositionPresenter(this);
            }
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In design mode localCacheView stays null, and AssetChanged and Close dereference it,
            // so they need a prior run-time load.
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            // The controller gets the grid, the spot position cache reader, a per-item filter, a
            // comparator on StockCode and two further settings.
            this.localCacheView = new OCacheViewController<InsPositionViewModel, ISpotPositionCache>(
                this.gcPosition,
                (ICacheReader<ISpotPositionCache>)GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().SpotPosition,
                cache => this.CacheFilter(cache.CacheItem),
                (param1, param2) =>
                {
                    // Example: "600001" against "600000" compares above zero and yields Less,
                    // while equal codes yield Equal; the final order depends on how the controller
                    // reads these results.
                    if (string.Compare(param1.StockCode, param2.StockCode) > 0)
                    {
                        return SortResult.Less;
                    }
                    if (string.Compare(param1.StockCode, param2.StockCode) < 0)
                    {
                        return SortResult.Greater;
                    }
                    return SortResult.Equal;
                },
                1000,
                false);
            this.localCacheView.CacheViewLoad();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DealCursor(bool loading)
        {
            if (loading)
            {
                base.Cursor = Cursors.WaitCursor;
            }
            else
            {
                base.Cursor = Cursors.Default;
            }
        }

        private void gcPosition_DoubleClick(object sender, EventArgs e)
        {
            // DevExpress uses negative handles for group and invalid rows, so only a focused data
            // row qualifies.
            if (this.gvPosition.FocusedRowHandle >= 0)
            {
                // The hit test at the current mouse position stops double-clicks on headers or
                // empty space from firing while a row is still focused.
                GridHitInfo info = this.gvPosition.CalcHitInfo(this.gvPosition.GridControl.PointToClient(Control.MousePosition));
                if (info.InRow)
                {
                    // If the StockCache cell is not an IStockCache, the event is still raised,
                    // with a null StockCache.
                    var stockCache = this.gvPosition.GetRowCellValue(this.gvPosition.FocusedRowHandle, "StockCache") as IStockCache;
                    if (this.localPositionDoubleClick != null)
                    {
                        this.localPositionDoubleClick(this, new DoubleClickEventArgs
                        {
                            StockCache = stockCache,
                        });
                    }
                }
            }
        }

        public void OnError(Exception exception)
        {
            this.DealCursor(false);
            OMsgBoxUtility.ShowException(base.FindForm(), exception, true);
        }

        public void RefreshData()
        {
            this._positionPresenter.AsyncReloadFromServer();
        }

        public void RefreshView()
        {
            this.gvPosition.RefreshData();
        }

        void IBlockPositionPanelView.BeginUpdate()
        {
            this.DealCursor(true);
        }

        void IBlockPositionPanelView.EndUpdate()
        {
            // When called off the UI thread, the call is re-posted through BeginInvoke and runs
            // this method again on the UI thread.
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new Action(((IBlockPositionPanelView)this).EndUpdate));
            }
            else
            {
                this.DealCursor(false);
            }
        }

        void IBlockPositionPanelView.RefreshViewNow()
        {
            base.RunHandlerNow(new Action(this.RefreshView));
        }

        private void gvPosition_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                object direction;
                if (this.displayTextFieldName.Contains(e.Column.FieldName))
                {
                    // The Position cell of the same row decides the text; when its text equals
                    // this fixed code, both the long and short columns show "-".
                    direction = this.gvPosition.GetRowCellValue(e.RowHandle, "Position");
                    if (direction != null && direction.ToString() == "812")
                    {
                        e.DisplayText = "-";
                    }
                }
            }
        }

        public void AssetChanged(object sender, AssetEventArgs args)
        {
            if (args == null)
            {
                return;
            }
            // The ids are set before RefreshFromCache because CacheFilter reads them while the
            // view is rebuilt.
            this.localAssetId = args.AssetId;
            this.localCombiId = args.CombiId;
            this.localCacheView.RefreshFromCache();
        }

        private void gvPosition_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            InsPositionViewModel viewModel;
            // Only the TradeStatusText column is styled. The font is set for every row with a view
            // model, but the colour changes only for three exact texts, two of which share one
            // colour.
            if (e.Column.FieldName == "TradeStatusText")
            {
                viewModel = this.gvPosition.GetRow(e.RowHandle) as InsPositionViewModel;
                if (viewModel != null)
                {
                    e.Appearance.Font = OSkinManager.FontPools.MicrosoftYaHei10;
                    string tradeStatusText;
                    if ((tradeStatusText = viewModel.TradeStatusText) != null)
                    {
                        if (tradeStatusText == "正在进行中")
                        {
                            e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_正在进行中;
                        }
                        else if (tradeStatusText == "拒绝]")
                        {
                            e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_停用拒绝;
                        }
                        else if (tradeStatusText == "停用]")
                        {
                            e.Appearance.ForeColor = OSkinManager.ColorAdapter.交易状态文字_停用拒绝;
                        }
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.oPanel1 = new OPanel();
            this.gcPosition = new OGridControl();
            this.gvPosition = new OGridView();
            ((ISupportInitialize)this.gcPosition).BeginInit();
            ((ISupportInitialize)this.gvPosition).BeginInit();
            this.oPanel1.SuspendLayout();
            base.SuspendLayout();
            this.gcPosition.Dock = DockStyle.Fill;
            this.gcPosition.IsDrawBottomLine = false;
            this.gcPosition.Location = new Point(0, 0);
            this.gcPosition.MainView = this.gvPosition;
            this.gcPosition.Name = "gcPosition";
            this.gcPosition.Size = new Size(716, 292);
            this.gcPosition.TabIndex = 0;
            this.gcPosition.UseDisabledStatePainter = false;
            this.gcPosition.ViewCollection.AddRange(new BaseView[] { this.gvPosition });
            this.gcPosition.DoubleClick += new EventHandler(this.gcPosition_DoubleClick);
            this.gvPosition.GridControl = this.gcPosition;
            this.gvPosition.Name = "gridView1";
            this.gvPosition.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.gvPosition.RefreshDataAction = null;
            this.gvPosition.RowCellStyle += new RowCellStyleEventHandler(this.gvPosition_RowCellStyle);
            this.gvPosition.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gvPosition_CustomColumnDisplayText);
            this.oPanel1.BorderLineStyle = ButtonBorderStyle.None;
            this.oPanel1.Controls.Add(this.gcPosition);
            this.oPanel1.Dock = DockStyle.Fill;
            this.oPanel1.Location = new Point(0, 0);
            this.oPanel1.Name = "oPanel1";
            this.oPanel1.Size = new Size(716, 292);
            this.oPanel1.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF((float)6f, (float)12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColorStyle = OUserControl.UserctrlBackColorEnums.None;
            base.Controls.Add(this.oPanel1);
            base.Name = "InsPositionPanel";
            base.Size = new Size(716, 292);
            ((ISupportInitialize)this.gcPosition).EndInit();
            ((ISupportInitialize)this.gvPosition).EndInit();
            this.oPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        [Description("GridView名称，必须全局唯一。命名规则：模块名_表格名，不能出现文件名不支持的字符。如期货自由交易下的合约行情，命名为：Ins_Position")]
        public string GridViewName
        {
            get
            {
                return this.gvPosition.GridViewName;
            }
            set
            {
                // Assignment happens only when the name actually changes.
                if (this.gvPosition.GridViewName != value)
                {
                    this.gvPosition.GridViewName = value;
                }
            }
        }

        [Category("业务控件扩展事件"), Browsable(true), Description("持仓面板双击事件")]
        public event DoubleClickEventHandler PositionDoubleClick
        {
            add
            {
                this.localPositionDoubleClick += value;
            }
            remove
            {
                this.localPositionDoubleClick -= value;
            }
        }

        [Description("单元编号")]
        public int AssetId
        {
            get
            {
                return this.localAssetId;
            }
            set
            {
                // Unlike AssetChanged, this setter only stores the id and does not refresh the
                // cached view.
                if (this.localAssetId != value)
                {
                    this.localAssetId = value;
                }
            }
        }

        private int localCombiId;
        public void FailHandle(Exception ex)
        {
            // Re-posts itself to the UI thread so the message box is always shown from the
            // control's own thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Exception>(this.FailHandle), new object[] { ex });
            }
            else
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex, true);
            }
        }

        private OCacheViewController<InsPositionViewModel, ISpotPositionCache> localCacheView;
        /// <summary>
        /// 摧毁控件
        /// </summary>
        public void Close()
        {
            this.localCacheView.Dispose();
        }

        private bool CacheFilter(ISpotPositionCache cache)
        {
            // Items are rejected in order: a null or empty cache item, a market other than 1 or 2,
            // a stock type outside the configured list, and type 62 in market 1. Only then is
            // ownership checked.
            if (cache == null || cache.IsNull())
            {
                return false;
            }
            if (cache.MarketNo != 1 && cache.MarketNo != 2)
            {
                return false;
            }
            // GetPK's result is used directly, so its StockType is read without a null check.
            int stockType = GContext.Get<O.BizCommon.Cache.IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false).StockType;
            //获取商品类型
            string businessCodes = BlockCommon.GetStockTypes();
            //判断商品合法性
            string[] codesArray = businessCodes.Split(new char[] { ',' });
            // Contains matches whole tokens, so a list "6,61" accepts type 61 and rejects 62;
            // spaces around commas stop a token from matching.
            if (!codesArray.Contains(stockType.ToString()))
            {
                return false;
            }
            if (cache.MarketNo == 1 && stockType == 62)
            {
                return false;
            }
            // The operator's CombiEnable setting decides whether items match on asset id or on
            // combi id.
            if (!GContext.Get<IAppSession>().OperatorInfo.CombiEnable)
            {
                return cache.AssetId == this.localAssetId;
            }
            return cache.CombiId == this.localCombiId;
        }
    }
}
