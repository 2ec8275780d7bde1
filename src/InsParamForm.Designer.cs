using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.BizControl.Spot;
using O.Common.Public;
namespace O.BizControl.Block
{
    partial class InsParamForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private OPanel oPanel1;
        private OFlatButtonH30 btnOK;
        private OFlatButtonH30 btnCancel;
        private OSeparateLabel oSeparateLabel2;
        private OShortCutKeySet oShortCutKeySet;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.oPanel1 = new O.BizControl.BaseControl.OPanel();
            this.btnOK = new O.BizControl.BaseControl.OFlatButtonH30();
            this.btnCancel = new O.BizControl.BaseControl.OFlatButtonH30();
            this.oSeparateLabel2 = new O.BizControl.BaseControl.OSeparateLabel();
            this.oShortCutKeySet = new OShortCutKeySet();
            this.oPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // oPanel1
            // 
            this.oPanel1.BackColorStyle = O.BizControl.BaseControl.PnlBackColorEnum.WindowColor;
            this.oPanel1.Controls.Add(this.btnOK);
            this.oPanel1.Controls.Add(this.btnCancel);
            this.oPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.oPanel1.Location = new System.Drawing.Point(0, 303);
            this.oPanel1.Name = "oPanel1";
            this.oPanel1.Size = new System.Drawing.Size(362, 50);
            this.oPanel1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 10.0F);
            this.btnOK.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.OKButton;
            this.btnOK.Location = new System.Drawing.Point(185, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 10.0F);
            this.btnCancel.EButtonType = O.BizControl.BaseControl.EButtonTypeH30.CancelButton;
            this.btnCancel.Location = new System.Drawing.Point(271, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // oSeparateLabel2
            // 
            this.oSeparateLabel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.oSeparateLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.oSeparateLabel2.LineColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.oSeparateLabel2.Location = new System.Drawing.Point(0, 302);
            this.oSeparateLabel2.Name = "oSeparateLabel2";
            this.oSeparateLabel2.SeparateLine = O.BizControl.BaseControl.OBorderColorStyle.FormBorderColor;
            this.oSeparateLabel2.SeparateLine2 = O.BizControl.BaseControl.OBorderColorStyle.FormBorderColor;
            this.oSeparateLabel2.SeparateLine3 = O.BizControl.BaseControl.OBorderColorStyle.FormBorderColor;
            this.oSeparateLabel2.Size = new System.Drawing.Size(362, 1);
            this.oSeparateLabel2.TabIndex = 9;
            this.oSeparateLabel2.UseBorderColorStyle = true;
            // 
            // oShortCutKeySet
            // 
            this.oShortCutKeySet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oShortCutKeySet.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.oShortCutKeySet.Location = new System.Drawing.Point(0, 33);
            this.oShortCutKeySet.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oShortCutKeySet.MenuPanelName = "遥控器设置窗体";
            this.oShortCutKeySet.Name = "oShortCutKeySet";
            this.oShortCutKeySet.Size = new System.Drawing.Size(362, 269);
            this.oShortCutKeySet.TabIndex = 0;
            // 
            // InsParamForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 353);
            this.Controls.Add(this.oShortCutKeySet);
            this.Controls.Add(this.oSeparateLabel2);
            this.Controls.Add(this.oPanel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "InsParamForm";
            this.Text = "快捷键设置";
            this.oPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
