/*
 * Defines char codes '0' and '1' for the two warning choices; instances hold no state.
 */
namespace O.BizControl.Block
{
    using System.Runtime.CompilerServices;

    public class RiskWarning
    {
        public const char CNS_0_不预警 = '0';
        public const char CNS_1_预警 = '1';

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RiskWarning()
        {
        }
    }
}
