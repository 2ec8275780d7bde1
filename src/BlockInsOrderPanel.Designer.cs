using O.BizControl.BaseControl;
namespace O.BizControl.Block
{
    partial class BlockInsOrderPanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblnudInsPrice = new OLabelNumericUpDown();
            this.oSeparateLabel2 = new OSeparateLabel();
            this.lblInsBalance = new OLabel();
            this.lblInsAmount = new OLabel();
            this.lblnudInsBanlance = new OLabelNumericUpDown();
            this.lblnudInsAmount = new OLabelNumericUpDown();
            this.txtAgreementNumber = new OLabelTextBox();
            this.txtOpponentSeat = new OLabelComboBox();
            this.oSeparateLabel3 = new OSeparateLabel();
            this.cmbStock = new global::O.BizControl.Block.ComboStockHorizontal();
            this.cmbTrader = new global::O.BizControl.Block.ComboTrader();
            this.oTableLayoutPanel = new O.BizControl.BaseControl.OTableLayoutPanel();
            this.pbOrder = new O.BizControl.BaseControl.OPictureBox();
            this.pnlBtn = new O.BizControl.BaseControl.OPanel();
            this.oPanel1 = new O.BizControl.BaseControl.OPanel();
            this.btnSetting = new O.BizControl.BaseControl.OButton();
            this.btnOrder = new O.BizControl.BaseControl.OFlatButtonH30();
            this.btnReset = new O.BizControl.BaseControl.OFlatButtonH30();
            this.oSeparateLabel1 = new OSeparateLabel();
            this.pnlRight = new O.BizControl.BaseControl.OPanel();
            this.pnlInsPrority = new O.BizControl.BaseControl.OPanel();
            this.insPriRadioBtnList = new O.BizControl.BaseControl.InsPriRadioBtnList();
            this.pnlDate = new O.BizControl.BaseControl.OPanel();
            this.insDate = new O.BizControl.BaseControl.OLabelDateTimePicker();
            this.pnlTrader = new O.BizControl.BaseControl.OPanel();
            this.pnlRemark = new O.BizControl.BaseControl.OPanel();
            this.cmbInsRemarkForBlock = new global::O.BizControl.Block.ComboRemark();
            this.pnlAgree = new O.BizControl.BaseControl.OPanel();
            this.pnlSeat = new O.BizControl.BaseControl.OPanel();
            this.pnlLeft = new O.BizControl.BaseControl.OPanel();
            this.pnlInsPrice = new O.BizControl.BaseControl.OPanel();
            this.pnlEntDirection = new O.BizControl.BaseControl.OPanel();
            this.pnlStock = new O.BizControl.BaseControl.OPanel();
            this.pnlAsset = new O.BizControl.BaseControl.OPanel();
            this.cmbAsset = new O.BizControl.Block.OComboAsset();
            this.pnlFund = new O.BizControl.BaseControl.OPanel();
            this.cmbFund = new global::O.BizControl.Block.ComboFund();
            this.pnlCenter = new O.BizControl.BaseControl.OPanel();
            this.pnlContact = new O.BizControl.BaseControl.OPanel();
            this.pnllblInsBalance = new O.BizControl.BaseControl.OPanel();
            this.pnlnudBalance = new O.BizControl.BaseControl.OPanel();
            this.pnlInsAmount = new O.BizControl.BaseControl.OPanel();
            this.pnllblInsAmount = new O.BizControl.BaseControl.OPanel();
            this.cmbEntDirection = new O.EquityCommon.ComboEntrustDirection();
            this.rivalSelect1 = new global::O.EquityCommon.RivalSelect();
            this.oTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrder)).BeginInit();
            this.pnlBtn.SuspendLayout();
            this.oPanel1.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlInsPrority.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.pnlTrader.SuspendLayout();
            this.pnlRemark.SuspendLayout();
            this.pnlAgree.SuspendLayout();
            this.pnlSeat.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlInsPrice.SuspendLayout();
            this.pnlEntDirection.SuspendLayout();
            this.pnlStock.SuspendLayout();
            this.pnlAsset.SuspendLayout();
            this.pnlFund.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.pnlContact.SuspendLayout();
            this.pnllblInsBalance.SuspendLayout();
            this.pnlnudBalance.SuspendLayout();
            this.pnlInsAmount.SuspendLayout();
            this.pnllblInsAmount.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblnudInsPrice
            // 
            this.lblnudInsPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnudInsPrice.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblnudInsPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lblnudInsPrice.LabelText = "价格:";
            this.lblnudInsPrice.LabelUnitWidth = 24;
            this.lblnudInsPrice.LabelWidth = 65;
            this.lblnudInsPrice.Location = new System.Drawing.Point(0, 0);
            this.lblnudInsPrice.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.lblnudInsPrice.MaxAllow = true;
            this.lblnudInsPrice.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.lblnudInsPrice.Name = "lblnudInsPrice";
            this.lblnudInsPrice.Size = new System.Drawing.Size(321, 28);
            this.lblnudInsPrice.TabIndex = 4;
            this.btnOrder.SetValidateGroup(this.lblnudInsPrice, "Order");
            this.lblnudInsPrice.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.lblnudInsPrice_HSValidating);
            this.lblnudInsPrice.Leave += new System.EventHandler(this.lblnudInsPrice_Leave);
            // 
            // oSeparateLabel2
            // 
            this.oSeparateLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.oSeparateLabel2.Location = new System.Drawing.Point(335, 7);
            this.oSeparateLabel2.Name = "oSeparateLabel2";
            this.oSeparateLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.oSeparateLabel2.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel2.SeparateLineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.oSeparateLabel2.SeparateLineDashStyle1 = System.Drawing.Drawing2D.DashStyle.Dash;
            this.oSeparateLabel2.Size = new System.Drawing.Size(1, 199);
            this.oSeparateLabel2.TabIndex = 4;
            this.oSeparateLabel2.UseBorderColorStyle = true;
            // 
            // lblInsBalance
            // 
            this.lblInsBalance.BorderColorStyle = O.BizControl.BaseControl.LblBorderColorEnum.FollowFocus;
            this.lblInsBalance.BorderWidth = new System.Windows.Forms.Padding(1);
            this.lblInsBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInsBalance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInsBalance.Location = new System.Drawing.Point(76, 0);
            this.lblInsBalance.Margin = new System.Windows.Forms.Padding(75, 0, 0, 0);
            this.lblInsBalance.Name = "lblInsBalance";
            this.lblInsBalance.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblInsBalance.Size = new System.Drawing.Size(276, 28);
            this.lblInsBalance.TabIndex = 8;
            this.lblInsBalance.Text = "----";
            this.lblInsBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInsAmount
            // 
            this.lblInsAmount.BorderColorStyle = O.BizControl.BaseControl.LblBorderColorEnum.FollowFocus;
            this.lblInsAmount.BorderWidth = new System.Windows.Forms.Padding(1);
            this.lblInsAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInsAmount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblInsAmount.Location = new System.Drawing.Point(76, 0);
            this.lblInsAmount.Margin = new System.Windows.Forms.Padding(75, 0, 0, 0);
            this.lblInsAmount.Name = "lblInsAmount";
            this.lblInsAmount.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblInsAmount.Size = new System.Drawing.Size(276, 28);
            this.lblInsAmount.TabIndex = 6;
            this.lblInsAmount.Text = "----";
            this.lblInsAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblnudInsBanlance
            // 
            this.lblnudInsBanlance.DecimalPlaces = 2;
            this.lblnudInsBanlance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnudInsBanlance.ErrorMessage = "此项存在错误";
            this.lblnudInsBanlance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblnudInsBanlance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.lblnudInsBanlance.LabelText = "金额:";
            this.lblnudInsBanlance.LabelUnitWidth = 24;
            this.lblnudInsBanlance.LabelWidth = 65;
            this.lblnudInsBanlance.Location = new System.Drawing.Point(11, 0);
            this.lblnudInsBanlance.MaxAllow = true;
            this.lblnudInsBanlance.Maximum = new decimal(new int[] {
            -727379969,
            232,
            0,
            0});
            this.lblnudInsBanlance.Name = "lblnudInsBanlance";
            this.lblnudInsBanlance.NumericUpDownUnit = "万元";
            this.lblnudInsBanlance.ReadOnly = true;
            this.lblnudInsBanlance.Size = new System.Drawing.Size(341, 28);
            this.lblnudInsBanlance.TabIndex = 7;
            this.lblnudInsBanlance.TabStop = false;
            this.lblnudInsBanlance.ThousandsSeparator = true;
            this.btnOrder.SetValidateGroup(this.lblnudInsBanlance, "Order");
            this.lblnudInsBanlance.ValueChanged += new System.EventHandler(this.lblnudInsBanlance_ValueChanged);
            // 
            // lblnudInsAmount
            // 
            this.lblnudInsAmount.DataRangeType = HSUCF.Controls.NumericRangeType.Allow_0_positive;
            this.lblnudInsAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnudInsAmount.ErrorMessage = "此项存在错误";
            this.lblnudInsAmount.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblnudInsAmount.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.lblnudInsAmount.LabelText = "数量:";
            this.lblnudInsAmount.LabelUnitWidth = 24;
            this.lblnudInsAmount.LabelWidth = 65;
            this.lblnudInsAmount.Location = new System.Drawing.Point(11, 0);
            this.lblnudInsAmount.MaxAllow = true;
            this.lblnudInsAmount.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.lblnudInsAmount.Name = "lblnudInsAmount";
            this.lblnudInsAmount.NumericUpDownUnit = "手";
            this.lblnudInsAmount.Size = new System.Drawing.Size(341, 28);
            this.lblnudInsAmount.TabIndex = 5;
            this.lblnudInsAmount.ThousandsSeparator = true;
            this.btnOrder.SetValidateGroup(this.lblnudInsAmount, "Order");
            this.lblnudInsAmount.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.lblnudInsAmount_HSValidating);
            this.lblnudInsAmount.ValueChanged += new System.EventHandler(this.lblnudInsAmount_ValueChanged);
            this.lblnudInsAmount.Leave += new System.EventHandler(this.lblnudInsAmount_Leave);
            // 
            // txtAgreementNumber
            // 
            this.txtAgreementNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAgreementNumber.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtAgreementNumber.FontSizeType = O.BizControl.BaseControl.FontSizeType.FontTitle;
            this.txtAgreementNumber.LabelText = "协议号:";
            this.txtAgreementNumber.LabelWidth = 65;
            this.txtAgreementNumber.Location = new System.Drawing.Point(0, 0);
            this.txtAgreementNumber.MaxLength = 32;
            this.txtAgreementNumber.Name = "txtAgreementNumber";
            this.txtAgreementNumber.Size = new System.Drawing.Size(329, 28);
            this.txtAgreementNumber.TabIndex = 12;
            this.btnOrder.SetValidateGroup(this.txtAgreementNumber, "Order");
            // 
            // txtOpponentSeat
            // 
            this.txtOpponentSeat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOpponentSeat.DropDowStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.txtOpponentSeat.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.txtOpponentSeat.LabelText = "席位:";
            this.txtOpponentSeat.LabelWidth = 65;
            this.txtOpponentSeat.Location = new System.Drawing.Point(0, 0);
            this.txtOpponentSeat.Margin = new System.Windows.Forms.Padding(3, 2, 3, 4);
            this.txtOpponentSeat.MaxLength = 20;
            this.txtOpponentSeat.Name = "txtOpponentSeat";
            this.txtOpponentSeat.Size = new System.Drawing.Size(329, 28);
            this.txtOpponentSeat.TabIndex = 11;
            this.btnOrder.SetValidateGroup(this.txtOpponentSeat, "Order");
            // 
            // oSeparateLabel3
            // 
            this.oSeparateLabel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.oSeparateLabel3.Location = new System.Drawing.Point(365, 7);
            this.oSeparateLabel3.Name = "oSeparateLabel3";
            this.oSeparateLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.oSeparateLabel3.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel3.SeparateLineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.oSeparateLabel3.SeparateLineDashStyle1 = System.Drawing.Drawing2D.DashStyle.Dash;
            this.oSeparateLabel3.Size = new System.Drawing.Size(1, 205);
            this.oSeparateLabel3.TabIndex = 5;
            this.oSeparateLabel3.UseBorderColorStyle = true;
            // 
            // cmbStock
            // 
            this.cmbStock.AssetTypeLimit = "";
            this.cmbStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbStock.EmptyTextTip = null;
            this.cmbStock.EmptyTextTipColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.cmbStock.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbStock.LabelWidth = 65;
            this.cmbStock.Location = new System.Drawing.Point(0, 0);
            this.cmbStock.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.cmbStock.MarketLimit = "";
            this.cmbStock.MarketNo = 0;
            this.cmbStock.Name = "cmbStock";
            this.cmbStock.Size = new System.Drawing.Size(321, 28);
            this.cmbStock.StockTypeLimit = "";
            this.cmbStock.TabIndex = 2;
            this.cmbStock.UsableRange = O.BizControl.BaseControl.OUsableRange.InputUsable;
            this.btnOrder.SetValidateGroup(this.cmbStock, "Order");
            this.cmbStock.Leave += new System.EventHandler(this.cmbStock_Leave);
            this.cmbStock.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.cmbStock_HSValidating);
            // 
            // cmbTrader
            // 
            this.cmbTrader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTrader.EnableLockMode = true;
            this.cmbTrader.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbTrader.LabelText = "交易员:";
            this.cmbTrader.LabelWidth = 65;
            this.cmbTrader.Location = new System.Drawing.Point(0, 0);
            this.cmbTrader.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.cmbTrader.Name = "cmbTrader";
            this.cmbTrader.Size = new System.Drawing.Size(329, 28);
            this.cmbTrader.TabIndex = 14;
            this.btnOrder.SetValidateGroup(this.cmbTrader, "Order");
            this.cmbTrader.HSValidating += new System.EventHandler<HSUCF.Controls.HSValidatingEventArgs>(this.cmbTrader_HSValidating);
            // 
            // oTableLayoutPanel
            // 
            this.oTableLayoutPanel.ColumnCount = 6;
            this.oTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.oTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.5F));
            this.oTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.oTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.5F));
            this.oTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.oTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.oTableLayoutPanel.Controls.Add(this.pbOrder, 0, 0);
            this.oTableLayoutPanel.Controls.Add(this.pnlBtn, 4, 0);
            this.oTableLayoutPanel.Controls.Add(this.pnlRight, 3, 0);
            this.oTableLayoutPanel.Controls.Add(this.pnlLeft, 1, 0);
            this.oTableLayoutPanel.Controls.Add(this.pnlCenter, 2, 0);
            this.oTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.oTableLayoutPanel.MaximumSize = new System.Drawing.Size(1400, 212);
            this.oTableLayoutPanel.MinimumSize = new System.Drawing.Size(850, 179);
            this.oTableLayoutPanel.Name = "oTableLayoutPanel";
            this.oTableLayoutPanel.RowCount = 1;
            this.oTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.oTableLayoutPanel.Size = new System.Drawing.Size(1200, 212);
            this.oTableLayoutPanel.TabIndex = 118;
            // 
            // pbOrder
            // 
            this.pbOrder.BackColorStyle = PictureBoxBackColorStyle.BaseControlPanelBackColor1;
            this.pbOrder.ImageStyle = O.Common.Skin.OSkinManager.ImageSetEnum.None;
            this.pbOrder.Location = new System.Drawing.Point(0, 0);
            this.pbOrder.Margin = new System.Windows.Forms.Padding(0);
            this.pbOrder.Name = "pbOrder";
            this.pbOrder.Size = new System.Drawing.Size(15, 24);
            this.pbOrder.TabIndex = 155;
            this.pbOrder.TabStop = false;
            // 
            // pnlBtn
            // 
            this.pnlBtn.Controls.Add(this.oPanel1);
            this.pnlBtn.Controls.Add(this.oSeparateLabel1);
            this.pnlBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtn.Location = new System.Drawing.Point(1059, 0);
            this.pnlBtn.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new System.Drawing.Size(139, 212);
            this.pnlBtn.TabIndex = 154;
            // 
            // oPanel1
            // 
            this.oPanel1.Controls.Add(this.btnSetting);
            this.oPanel1.Controls.Add(this.btnOrder);
            this.oPanel1.Controls.Add(this.btnReset);
            this.oPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oPanel1.Location = new System.Drawing.Point(1, 0);
            this.oPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.oPanel1.Name = "oPanel1";
            this.oPanel1.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.oPanel1.Size = new System.Drawing.Size(138, 212);
            this.oPanel1.TabIndex = 16;
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSetting.ButtonStyle = O.BizControl.BaseControl.OButtonStyle.InsSettings;
            this.btnSetting.Location = new System.Drawing.Point(42, 96);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(24, 24);
            this.btnSetting.TabIndex = 19;
            this.btnSetting.TabStop = false;
            this.btnSetting.Click += new System.EventHandler(this.llblOption_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOrder.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.Button2HotOrder;
            this.btnOrder.EnabledValidate = true;
            this.btnOrder.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOrder.Location = new System.Drawing.Point(18, 25);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(76, 30);
            this.btnOrder.TabIndex = 17;
            this.btnOrder.Text = "下单";
            this.btnOrder.ValidateGroup = "Order";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnReset.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.Buttom1Normal;
            this.btnReset.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnReset.Location = new System.Drawing.Point(18, 61);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 30);
            this.btnReset.TabIndex = 18;
            this.btnReset.TabStop = false;
            this.btnReset.Text = "重置";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // oSeparateLabel1
            // 
            this.oSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.oSeparateLabel1.Location = new System.Drawing.Point(0, 0);
            this.oSeparateLabel1.Name = "oSeparateLabel1";
            this.oSeparateLabel1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
            this.oSeparateLabel1.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel1.Size = new System.Drawing.Size(1, 212);
            this.oSeparateLabel1.TabIndex = 121;
            this.oSeparateLabel1.UseBorderColorStyle = true;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.PanelBackColor;
            this.pnlRight.Controls.Add(this.pnlInsPrority);
            this.pnlRight.Controls.Add(this.pnlDate);
            this.pnlRight.Controls.Add(this.pnlTrader);
            this.pnlRight.Controls.Add(this.pnlRemark);
            this.pnlRight.Controls.Add(this.pnlAgree);
            this.pnlRight.Controls.Add(this.pnlSeat);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(720, 0);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(1, 7, 0, 0);
            this.pnlRight.Size = new System.Drawing.Size(339, 212);
            this.pnlRight.TabIndex = 153;
            // 
            // pnlInsPrority
            // 
            this.pnlInsPrority.Controls.Add(this.insPriRadioBtnList);
            this.pnlInsPrority.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInsPrority.Location = new System.Drawing.Point(1, 172);
            this.pnlInsPrority.Name = "pnlInsPrority";
            this.pnlInsPrority.Padding = new System.Windows.Forms.Padding(0, 0, 9, 5);
            this.pnlInsPrority.Size = new System.Drawing.Size(338, 33);
            this.pnlInsPrority.TabIndex = 150;
            // 
            // insPriRadioBtnList
            // 
            this.insPriRadioBtnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insPriRadioBtnList.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.insPriRadioBtnList.LabelWidth = 65;
            this.insPriRadioBtnList.Location = new System.Drawing.Point(0, 0);
            this.insPriRadioBtnList.MaximumSize = new System.Drawing.Size(400, 28);
            this.insPriRadioBtnList.MinimumSize = new System.Drawing.Size(180, 28);
            this.insPriRadioBtnList.Name = "insPriRadioBtnList";
            this.insPriRadioBtnList.Padding = new System.Windows.Forms.Padding(1);
            this.insPriRadioBtnList.Size = new System.Drawing.Size(329, 28);
            this.insPriRadioBtnList.TabIndex = 16;
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.insDate);
            this.pnlDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDate.Location = new System.Drawing.Point(1, 139);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Padding = new System.Windows.Forms.Padding(0, 0, 9, 5);
            this.pnlDate.Size = new System.Drawing.Size(338, 33);
            this.pnlDate.TabIndex = 149;
            // 
            // insDate
            // 
            this.insDate.AllowEmpty = false;
            this.insDate.BackColor = System.Drawing.Color.Transparent;
            this.insDate.CustomFormat = "yyyy-MM-dd";
            this.insDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insDate.EnableLockMode = true;
            this.insDate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.insDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.insDate.LabelText = "委托日期:";
            this.insDate.LabelWidth = 65;
            this.insDate.Location = new System.Drawing.Point(0, 0);
            this.insDate.Margin = new System.Windows.Forms.Padding(1, 0, 8, 5);
            this.insDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.insDate.MinDate = new System.DateTime(2015, 3, 9, 0, 0, 0, 0);
            this.insDate.Name = "insDate";
            this.insDate.NullValue = new System.DateTime(2018, 4, 25, 0, 0, 0, 0);
            this.insDate.Radius = 2;
            this.insDate.Size = new System.Drawing.Size(329, 28);
            this.insDate.TabIndex = 15;
            this.insDate.Today = new System.DateTime(2018, 4, 25, 15, 21, 31, 788);
            this.insDate.Value = new System.DateTime(2018, 4, 25, 0, 0, 0, 0);
            this.insDate.ValueChanged += new System.EventHandler(this.insDate_ValueChanged);
            // 
            // pnlTrader
            // 
            this.pnlTrader.Controls.Add(this.cmbTrader);
            this.pnlTrader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTrader.Location = new System.Drawing.Point(1, 106);
            this.pnlTrader.Name = "pnlTrader";
            this.pnlTrader.Padding = new System.Windows.Forms.Padding(0, 0, 9, 5);
            this.pnlTrader.Size = new System.Drawing.Size(338, 33);
            this.pnlTrader.TabIndex = 144;
            // 
            // pnlRemark
            // 
            this.pnlRemark.Controls.Add(this.cmbInsRemarkForBlock);
            this.pnlRemark.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemark.Location = new System.Drawing.Point(1, 73);
            this.pnlRemark.Name = "pnlRemark";
            this.pnlRemark.Padding = new System.Windows.Forms.Padding(0, 0, 9, 5);
            this.pnlRemark.Size = new System.Drawing.Size(338, 33);
            this.pnlRemark.TabIndex = 143;
            // 
            // cmbInsRemarkForBlock
            // 
            this.cmbInsRemarkForBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInsRemarkForBlock.EnableLockMode = true;
            this.cmbInsRemarkForBlock.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbInsRemarkForBlock.LabelText = "备注:";
            this.cmbInsRemarkForBlock.LabelWidth = 65;
            this.cmbInsRemarkForBlock.Location = new System.Drawing.Point(0, 0);
            this.cmbInsRemarkForBlock.Name = "cmbInsRemarkForBlock";
            this.cmbInsRemarkForBlock.Size = new System.Drawing.Size(329, 28);
            this.cmbInsRemarkForBlock.TabIndex = 13;
            this.cmbInsRemarkForBlock.Title = "备注:";
            // 
            // pnlAgree
            // 
            this.pnlAgree.Controls.Add(this.txtAgreementNumber);
            this.pnlAgree.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAgree.Location = new System.Drawing.Point(1, 40);
            this.pnlAgree.Name = "pnlAgree";
            this.pnlAgree.Padding = new System.Windows.Forms.Padding(0, 0, 9, 5);
            this.pnlAgree.Size = new System.Drawing.Size(338, 33);
            this.pnlAgree.TabIndex = 142;
            // 
            // pnlSeat
            // 
            this.pnlSeat.Controls.Add(this.txtOpponentSeat);
            this.pnlSeat.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeat.Location = new System.Drawing.Point(1, 7);
            this.pnlSeat.Name = "pnlSeat";
            this.pnlSeat.Padding = new System.Windows.Forms.Padding(0, 0, 9, 5);
            this.pnlSeat.Size = new System.Drawing.Size(338, 33);
            this.pnlSeat.TabIndex = 141;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.PanelBackColor;
            this.pnlLeft.Controls.Add(this.pnlInsPrice);
            this.pnlLeft.Controls.Add(this.pnlEntDirection);
            this.pnlLeft.Controls.Add(this.pnlStock);
            this.pnlLeft.Controls.Add(this.pnlAsset);
            this.pnlLeft.Controls.Add(this.pnlFund);
            this.pnlLeft.Controls.Add(this.oSeparateLabel2);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(15, 3);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(4, 7, 0, 0);
            this.pnlLeft.Size = new System.Drawing.Size(336, 206);
            this.pnlLeft.TabIndex = 151;
            // 
            // pnlInsPrice
            // 
            this.pnlInsPrice.Controls.Add(this.lblnudInsPrice);
            this.pnlInsPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInsPrice.Location = new System.Drawing.Point(4, 139);
            this.pnlInsPrice.Name = "pnlInsPrice";
            this.pnlInsPrice.Padding = new System.Windows.Forms.Padding(0, 0, 10, 5);
            this.pnlInsPrice.Size = new System.Drawing.Size(331, 33);
            this.pnlInsPrice.TabIndex = 134;
            // 
            // pnlEntDirection
            // 
            this.pnlEntDirection.Controls.Add(this.cmbEntDirection);
            this.pnlEntDirection.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEntDirection.Location = new System.Drawing.Point(4, 106);
            this.pnlEntDirection.Name = "pnlEntDirection";
            this.pnlEntDirection.Padding = new System.Windows.Forms.Padding(0, 0, 10, 5);
            this.pnlEntDirection.Size = new System.Drawing.Size(331, 33);
            this.pnlEntDirection.TabIndex = 133;
            // 
            // pnlStock
            // 
            this.pnlStock.Controls.Add(this.cmbStock);
            this.pnlStock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStock.Location = new System.Drawing.Point(4, 73);
            this.pnlStock.Name = "pnlStock";
            this.pnlStock.Padding = new System.Windows.Forms.Padding(0, 0, 10, 5);
            this.pnlStock.Size = new System.Drawing.Size(331, 33);
            this.pnlStock.TabIndex = 132;
            // 
            // pnlAsset
            // 
            this.pnlAsset.Controls.Add(this.cmbAsset);
            this.pnlAsset.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAsset.Location = new System.Drawing.Point(4, 40);
            this.pnlAsset.Name = "pnlAsset";
            this.pnlAsset.Padding = new System.Windows.Forms.Padding(0, 0, 10, 5);
            this.pnlAsset.Size = new System.Drawing.Size(331, 33);
            this.pnlAsset.TabIndex = 131;
            // 
            // cmbAsset
            // 
            this.cmbAsset.AssetLabelText = "单元:";
            this.cmbAsset.ComboFund = null;
            this.cmbAsset.ComboLabelText = "组合:";
            this.cmbAsset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAsset.EnableLockMode = true;
            this.cmbAsset.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbAsset.FundID = null;
            this.cmbAsset.LabelWidth = 65;
            this.cmbAsset.Location = new System.Drawing.Point(0, 0);
            this.cmbAsset.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.cmbAsset.MarketLimit = "";
            this.cmbAsset.Name = "cmbAsset";
            this.cmbAsset.OperateRight = O.BizControl.BaseControl.OperateRight.Transaction;
            this.cmbAsset.Size = new System.Drawing.Size(321, 28);
            this.cmbAsset.TabIndex = 1;
            this.cmbAsset.ValueChanged += new System.EventHandler<HSUCF.Controls.ComboBoxValueChangedEventArgs>(this.cmbAsset_ValueChanged);
            this.cmbAsset.LockedChanged += new System.EventHandler(this.cmbAsset_LockedChanged);
            // 
            // pnlFund
            // 
            this.pnlFund.Controls.Add(this.cmbFund);
            this.pnlFund.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFund.Location = new System.Drawing.Point(4, 7);
            this.pnlFund.Name = "pnlFund";
            this.pnlFund.Padding = new System.Windows.Forms.Padding(0, 0, 10, 5);
            this.pnlFund.Size = new System.Drawing.Size(331, 33);
            this.pnlFund.TabIndex = 130;
            // 
            // cmbFund
            // 
            this.cmbFund.CompanyID = null;
            this.cmbFund.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFund.EnableLockMode = true;
            this.cmbFund.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbFund.LabelText = "产品:";
            this.cmbFund.LabelWidth = 65;
            this.cmbFund.Location = new System.Drawing.Point(0, 0);
            this.cmbFund.MarketLimit = "";
            this.cmbFund.Name = "cmbFund";
            this.cmbFund.OperateRight = O.BizControl.BaseControl.OperateRight.Transaction;
            this.cmbFund.Size = new System.Drawing.Size(321, 28);
            this.cmbFund.TabIndex = 0;
            this.cmbFund.ValueChanged += new System.EventHandler<HSUCF.Controls.ComboBoxValueChangedEventArgs>(this.cmbFund_ValueChanged);
            this.cmbFund.LockedChanged += new System.EventHandler(this.cmbFund_LockedChanged);
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.PanelBackColor;
            this.pnlCenter.Controls.Add(this.pnlContact);
            this.pnlCenter.Controls.Add(this.pnllblInsBalance);
            this.pnlCenter.Controls.Add(this.pnlnudBalance);
            this.pnlCenter.Controls.Add(this.pnlInsAmount);
            this.pnlCenter.Controls.Add(this.pnllblInsAmount);
            this.pnlCenter.Controls.Add(this.oSeparateLabel3);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(354, 0);
            this.pnlCenter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Padding = new System.Windows.Forms.Padding(3, 7, 0, 0);
            this.pnlCenter.Size = new System.Drawing.Size(366, 212);
            this.pnlCenter.TabIndex = 152;
            // 
            // pnlContact
            // 
            this.pnlContact.Controls.Add(this.rivalSelect1);
            this.pnlContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContact.Location = new System.Drawing.Point(3, 129);
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Padding = new System.Windows.Forms.Padding(0, 0, 10, 5);
            this.pnlContact.Size = new System.Drawing.Size(362, 33);
            this.pnlContact.TabIndex = 139;
            // 
            // pnllblInsBalance
            // 
            this.pnllblInsBalance.Controls.Add(this.lblInsBalance);
            this.pnllblInsBalance.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnllblInsBalance.Location = new System.Drawing.Point(3, 96);
            this.pnllblInsBalance.Name = "pnllblInsBalance";
            this.pnllblInsBalance.Padding = new System.Windows.Forms.Padding(76, 0, 10, 5);
            this.pnllblInsBalance.Size = new System.Drawing.Size(362, 33);
            this.pnllblInsBalance.TabIndex = 138;
            // 
            // pnlnudBalance
            // 
            this.pnlnudBalance.Controls.Add(this.lblnudInsBanlance);
            this.pnlnudBalance.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlnudBalance.Location = new System.Drawing.Point(3, 68);
            this.pnlnudBalance.Name = "pnlnudBalance";
            this.pnlnudBalance.Padding = new System.Windows.Forms.Padding(11, 0, 10, 0);
            this.pnlnudBalance.Size = new System.Drawing.Size(362, 28);
            this.pnlnudBalance.TabIndex = 137;
            // 
            // pnlInsAmount
            // 
            this.pnlInsAmount.Controls.Add(this.lblInsAmount);
            this.pnlInsAmount.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInsAmount.Location = new System.Drawing.Point(3, 35);
            this.pnlInsAmount.Name = "pnlInsAmount";
            this.pnlInsAmount.Padding = new System.Windows.Forms.Padding(76, 0, 10, 5);
            this.pnlInsAmount.Size = new System.Drawing.Size(362, 33);
            this.pnlInsAmount.TabIndex = 136;
            // 
            // pnllblInsAmount
            // 
            this.pnllblInsAmount.Controls.Add(this.lblnudInsAmount);
            this.pnllblInsAmount.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnllblInsAmount.Location = new System.Drawing.Point(3, 7);
            this.pnllblInsAmount.Name = "pnllblInsAmount";
            this.pnllblInsAmount.Padding = new System.Windows.Forms.Padding(11, 0, 10, 0);
            this.pnllblInsAmount.Size = new System.Drawing.Size(362, 28);
            this.pnllblInsAmount.TabIndex = 135;
            // 
            // cmbEntDirection
            // 
            this.cmbEntDirection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbEntDirection.EnableLockMode = true;
            this.cmbEntDirection.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbEntDirection.LabelText = "委托方向:";
            this.cmbEntDirection.LabelWidth = 65;
            this.cmbEntDirection.Location = new System.Drawing.Point(0, 0);
            this.cmbEntDirection.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.cmbEntDirection.MarketNo = "";
            this.cmbEntDirection.Name = "cmbEntDirection";
            this.cmbEntDirection.Size = new System.Drawing.Size(321, 28);
            this.cmbEntDirection.StockTypeID = "";
            this.cmbEntDirection.TabIndex = 3;
            this.btnOrder.SetValidateGroup(this.cmbEntDirection, "Order");
            this.cmbEntDirection.ValueChanged += new System.EventHandler<HSUCF.Controls.ComboBoxValueChangedEventArgs>(this.cmbEntDirection_ValueChanged);
            this.cmbEntDirection.LockedChanged += new System.EventHandler(this.cmbEntDirection_LockedChanged);
            // 
            // rivalSelect1
            // 
            this.rivalSelect1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rivalSelect1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rivalSelect1.LabelContext = "对手方:";
            this.rivalSelect1.LabelWidth = 76;
            this.rivalSelect1.Location = new System.Drawing.Point(0, 0);
            this.rivalSelect1.Name = "rivalSelect1";
            this.rivalSelect1.Size = new System.Drawing.Size(352, 28);
            this.rivalSelect1.TabIndex = 10;
            // 
            // BlockInsOrderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.oTableLayoutPanel);
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Name = "BlockInsOrderPanel";
            this.Size = new System.Drawing.Size(1200, 215);
            this.oTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOrder)).EndInit();
            this.pnlBtn.ResumeLayout(false);
            this.oPanel1.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlInsPrority.ResumeLayout(false);
            this.pnlDate.ResumeLayout(false);
            this.pnlTrader.ResumeLayout(false);
            this.pnlRemark.ResumeLayout(false);
            this.pnlAgree.ResumeLayout(false);
            this.pnlSeat.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlInsPrice.ResumeLayout(false);
            this.pnlEntDirection.ResumeLayout(false);
            this.pnlStock.ResumeLayout(false);
            this.pnlAsset.ResumeLayout(false);
            this.pnlFund.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            this.pnlContact.ResumeLayout(false);
            this.pnllblInsBalance.ResumeLayout(false);
            this.pnlnudBalance.ResumeLayout(false);
            this.pnlInsAmount.ResumeLayout(false);
            this.pnllblInsAmount.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
		private OLabelNumericUpDown lblnudInsPrice;
        private ComboFund cmbFund;
        private global::O.EquityCommon.ComboEntrustDirection cmbEntDirection;
        private O.BizControl.BaseControl.OSeparateLabel oSeparateLabel2;
        private O.BizControl.BaseControl.OLabelNumericUpDown lblnudInsAmount;
        private O.BizControl.BaseControl.OLabel lblInsBalance;
        private O.BizControl.BaseControl.OLabel lblInsAmount;
        private O.BizControl.BaseControl.OLabelNumericUpDown lblnudInsBanlance;
        private ComboStockHorizontal cmbStock;
		private OSeparateLabel oSeparateLabel3;
        private OLabelTextBox txtAgreementNumber;
        private OLabelComboBox txtOpponentSeat;
		private OComboAsset cmbAsset;
        private O.BizControl.BaseControl.OPanel pnlLeft;
        private O.BizControl.BaseControl.OPanel pnlFund;
        private O.BizControl.BaseControl.OPanel pnlInsPrice;
        private O.BizControl.BaseControl.OPanel pnlEntDirection;
        private O.BizControl.BaseControl.OPanel pnlStock;
        private O.BizControl.BaseControl.OPanel pnlAsset;
        private O.BizControl.BaseControl.OPanel pnlCenter;
        private O.BizControl.BaseControl.OPanel pnlContact;
        private O.BizControl.BaseControl.OPanel pnllblInsBalance;
        private O.BizControl.BaseControl.OPanel pnlnudBalance;
        private O.BizControl.BaseControl.OPanel pnlInsAmount;
        private O.BizControl.BaseControl.OPanel pnllblInsAmount;
        private O.BizControl.BaseControl.OPanel pnlRight;
        private O.BizControl.BaseControl.OPanel pnlTrader;
        private O.BizControl.BaseControl.OPanel pnlRemark;
        private O.BizControl.BaseControl.OPanel pnlAgree;
        private O.BizControl.BaseControl.OPanel pnlSeat;
        private O.BizControl.BaseControl.OTableLayoutPanel oTableLayoutPanel;
        private ComboRemark cmbInsRemarkForBlock;
        private ComboTrader cmbTrader;
        private O.BizControl.BaseControl.OPictureBox pbOrder;
        private O.BizControl.BaseControl.OPanel pnlBtn;
        private O.BizControl.BaseControl.OPanel oPanel1;
        private O.BizControl.BaseControl.OButton btnSetting;
        private O.BizControl.BaseControl.OFlatButtonH30 btnOrder;
        private O.BizControl.BaseControl.OFlatButtonH30 btnReset;
        private OSeparateLabel oSeparateLabel1;
        private O.BizControl.BaseControl.OPanel pnlInsPrority;
        private O.BizControl.BaseControl.InsPriRadioBtnList insPriRadioBtnList;
        private O.BizControl.BaseControl.OPanel pnlDate;
        private O.BizControl.BaseControl.OLabelDateTimePicker insDate;
        private global::O.EquityCommon.RivalSelect rivalSelect1;
    }
}
