// Stand-in for the client's framework (O.BizControl.BaseControl): flat buttons that validate a group of controls before Click.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HSUCF.Controls;
using O.Common.Public;

namespace O.BizControl.BaseControl
{
    public class OFlatButton : Button
    {
        private readonly List<KeyValuePair<Control, string>> group = new List<KeyValuePair<Control, string>>();

        public string ValidateGroup { get; set; }
        public bool EnabledValidate { get; set; }

        // Puts the control in the given group (in registration order); an empty group takes it out.
        public void SetValidateGroup(Control control, string groupName)
        {
            int i = group.FindIndex(p => p.Key == control);
            var entry = new KeyValuePair<Control, string>(control, groupName);
            if (i >= 0) group[i] = entry;
            else group.Add(entry);
        }

        protected override void OnClick(EventArgs e)
        {
            if (EnabledValidate && !string.IsNullOrEmpty(ValidateGroup))
            {
                foreach (var p in group.ToArray())
                {
                    if (p.Value != ValidateGroup || !(p.Key is IHSValidating target)) continue;
                    var args = new HSValidatingEventArgs();
                    target.RaiseHSValidating(args);
                    if (args.Result) continue;
                    string message = args.ErrorMessage ?? p.Key.GetType().GetProperty("ErrorMessage")?.GetValue(p.Key) as string ?? "此项存在错误";
                    OMsgBoxUtility.ShowWarning(FindForm(), message, true, false);
                    p.Key.Focus();
                    return;
                }
            }
            base.OnClick(e);
        }
    }

    public class OFlatButtonH30 : OFlatButton
    {
        public EButtonTypeH30 EButtonType { get; set; }
    }
}
