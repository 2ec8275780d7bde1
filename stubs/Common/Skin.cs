// Stand-in for the client's framework (O.Common.Skin): the skin manager's colour, image and font sets.
using System.Drawing;

namespace O.Common.Skin
{
    public static class OSkinManager
    {
        public enum ColorSetEnum
        {
            红, BaseControlColorSet_weaklyFont, IndexColorSet_IndexSetFirst, IndexColorSet_QuoteBlock3,
            BaseControlColorSet_riseColor, BaseControlColorSet_downColor, IndexColorSet_Blue, IndexColorSet_BlockGradient1
        }

        public enum ImageSetEnum { None, InsOrderPanelOrderIcon }

        public static FontSet FontPools { get; } = new FontSet();
        public static ColorSet ColorAdapter { get; } = new ColorSet();

        public sealed class FontSet
        {
            public Font MicrosoftYaHei10 { get; } = new Font("Microsoft YaHei", 10F);
        }

        public sealed class ColorSet
        {
            public Color 交易状态文字_正在进行中 { get; } = Color.Green;
            public Color 交易状态文字_停用拒绝 { get; } = Color.Red;
        }
    }
}
