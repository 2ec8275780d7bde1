/*
 * Dialog that hosts a shortcut-key settings control above an OK/Cancel bar. Outside design mode,
 * loading sets the control's menu panel name; pressing OK saves the edited keys through
 * UpDateShortCutKey before the dialog closes, and Cancel closes it without saving.
 */
using O.BizControl.BaseControl;
using O.BizControl.Spot;
using O.Common.GlobalContext;
using System;
using System.Windows.Forms;

namespace O.BizControl.Block
{
    /// <summary>
    /// 快捷键设置窗体
    /// </summary>
    public partial class InsParamForm : FlatForm
    {
        /// <summary>
        /// 快捷键设置窗体
        /// </summary>
        public InsParamForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (O.Common.Public.FormHelper.IsDesignMode())
                return;
            oShortCutKeySet.MenuPanelName = "遥控器设置窗体";
        }

        #region --- 事件

        /// <summary>
        /// OK按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            oShortCutKeySet.UpDateShortCutKey();
        }
        #endregion
    }
}
