// Stand-in for the client's framework: the namespaces O.BizCommon.ConstDefine and O.BizCommon.Entity, imported by the code but with nothing used from them (a namespace exists in an assembly only with a type in it).
namespace O.BizCommon.ConstDefine { internal static class NamespaceMarker { } }
namespace O.BizCommon.Entity { internal static class NamespaceMarker { } }
