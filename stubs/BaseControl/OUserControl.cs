// Stand-in for the client's framework (O.BizControl.BaseControl): the base user control with handlers run now or periodically while visible.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace O.BizControl.BaseControl
{
    public class OUserControl : UserControl
    {
        public enum UserctrlBackColorEnums { None }

        private readonly Dictionary<Action, Timer> autoRun = new Dictionary<Action, Timer>();

        public UserctrlBackColorEnums BackColorStyle { set => BackColor = SystemColors.Control; }

        public void RunHandlerNow(Action handler)
        {
            if (InvokeRequired) Invoke(handler);
            else handler();
        }

        // Runs the handler every intervalMs while the control is visible; runNow also runs it at once.
        public void RegisterVisibleAutoRunHandler(Action handler, int intervalMs, bool runNow)
        {
            RemoveHandler(handler);
            var timer = new Timer { Interval = Math.Max(1, intervalMs) };
            timer.Tick += (s, e) => { if (Visible) handler(); };
            autoRun[handler] = timer;
            timer.Start();
            if (runNow && Visible) handler();
        }

        public void RemoveHandler(Action handler)
        {
            if (!autoRun.TryGetValue(handler, out Timer timer)) return;
            timer.Stop();
            timer.Dispose();
            autoRun.Remove(handler);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var timer in autoRun.Values) timer.Dispose();
            autoRun.Clear();
            base.Dispose(disposing);
        }
    }
}
