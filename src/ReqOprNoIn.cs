/*
 * Exposes the current operator's company and operator numbers, read from the global session on
 * every access rather than stored in the object.
 */
namespace O.BizControl.Block
{
    using O.Common.GlobalContext;
    using System.Runtime.CompilerServices;

    public class ReqOprNoIn
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReqOprNoIn()
        {
        }

        /// <summary>
        /// Read-only, and each get queries the session again, so the values follow any change to
        /// the session's operator.
        /// </summary>
        public int CompanyNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GContext.Get<IAppSession>().OperatorInfo.CompanyId;
            }
        }

        public int OperatorNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GContext.Get<IAppSession>().OperatorInfo.OperatorNo;
            }
        }
    }
}
