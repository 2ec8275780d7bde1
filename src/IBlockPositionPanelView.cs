/*
 * View contract for a position panel: error reporting, refresh, update bracketing.
 */
using System;

namespace O.BizControl.Block
{
    public interface IBlockPositionPanelView
    {
        void OnError(Exception exception);
        void RefreshViewNow();
        void BeginUpdate();

        void EndUpdate();
    }
}
