/*
 * Holds a constant validity period in days and read-only accessors for three institution
 * parameters, each looked up by its numeric key in the client cache.
 */
using O.BizCommon.Cache;
using O.Common.GlobalContext;

namespace O.BizControl.Block
{
    /// <summary>
    /// Each property performs a fresh cache lookup on every read, so a changed cached value shows
    /// up on the next access.
    /// </summary>
    public class SysParam
    {
        /// <summary>
        /// 券商有效期参数
        /// </summary>
        public const int Param_ValidDay = 30;

        /// <summary>
        /// 机构自定义Excel名称前缀
        /// </summary>
        public static string Company_Param_310000 { get => GContext.Get<IClientCacheReader>().SysParamValue.GetPK(310000, false).ParamValue; }

        /// <summary>
        /// 机构自定义Excel名称后缀
        /// </summary>
        public static string Company_Param_310005 { get => GContext.Get<IClientCacheReader>().SysParamValue.GetPK(310005, false).ParamValue; }

        /// <summary>
        /// 机构自定义图片名称
        /// </summary>
        public static string Company_Param_310006 { get => GContext.Get<IClientCacheReader>().SysParamValue.GetPK(310006, false).ParamValue; }
    }
}
