/*
 * Refreshes the spot-position cache from the server on a background task and brackets the view's
 * refresh with BeginUpdate and EndUpdate. AsyncReloadFromServer stops a reload still reported as
 * running before starting a new one. DoReload checks the stop flag between steps, and every exit
 * taken after BeginUpdate calls EndUpdate first. View calls go through the AsyncManager, and
 * errors reach the view's OnError wrapped in an OException.
 */
using System;
using System.Runtime.CompilerServices;
using O.BizCommon.EquityCache;
using O.Common.GlobalContext;
using O.Common.Thread;
using O.BizControl.BaseControl;
using O.Common.Public;
using O.BizCommon.Cache;

namespace O.BizControl.Block
{
    internal class BlockPositionPresenter : IBlockPositionPresenter
    {
        private IBlockPositionPanelView _blockPositionPanelView;

        private AsyncManager _asyncManager;

        /// <param name="positionView"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockPositionPresenter(IBlockPositionPanelView positionView)
        {
            this._blockPositionPanelView = positionView;
            // The view's OnError is handed to the AsyncManager as its failure callback.
            this._asyncManager = new AsyncManager(positionView.OnError);
        }

        /// <summary>
        /// 异步刷新数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IBlockPositionPresenter.AsyncReloadFromServer()
        {
            // A new request replaces a reload still in progress instead of running beside it.
            if (_asyncManager.IsRunning(this.DoReload))
                _asyncManager.StopInvoke(this.DoReload);
            _asyncManager.BeginInvoke(this.DoReload);
        }

        /// <summary>
        /// 执行继续刷新
        /// </summary>
        /// <param name="context"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoReload(AsyncContext context)
        {
            try
            {
                // BeginUpdate has not been called yet, so returning here needs no EndUpdate.
                if (context.NeedStop)
                    return;
                _asyncManager.CallView(this._blockPositionPanelView.BeginUpdate);

                // From here on BeginUpdate has run, so each early return must call EndUpdate to
                // close the update.
                if (context.NeedStop)
                {
                    _asyncManager.CallView(this._blockPositionPanelView.EndUpdate);
                    return;
                }

                ((ICacheInfo)GContext.Get<O.BizCommon.EquityCache.IClientCacheReader>().SpotPosition).RefreshFromServer();

                if (context.NeedStop)
                {
                    _asyncManager.CallView(this._blockPositionPanelView.EndUpdate);
                    return;
                }

                // RefreshViewNow is called before EndUpdate, so the refreshed data is drawn inside
                // the update bracket.
                _asyncManager.CallView(this._blockPositionPanelView.RefreshViewNow);
                _asyncManager.CallView(this._blockPositionPanelView.EndUpdate);
            }
            catch (Exception ex)
            {
                // A refresh that throws after BeginUpdate still ends the update before the error
                // is passed to OnError.
                _asyncManager.CallView(this._blockPositionPanelView.EndUpdate);
                this._asyncManager.CallView(
                    this._blockPositionPanelView.OnError,
                    new OException(Properties.Resources.LoadDataError, ex, false) as Exception);
            }
        }
    }
}
