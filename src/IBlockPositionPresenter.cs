/*
 * Presenter contract declaring one member, AsyncReloadFromServer, taking and returning nothing.
 */
namespace O.BizControl.Block
{
    public interface IBlockPositionPresenter
    {
        void AsyncReloadFromServer();
    }
}
