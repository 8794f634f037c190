// Stand-in for namespaces that src names in `using` lines but takes no type from
// (a namespace can only be declared with a type in it; Engine is declared by Engine.Utility).
namespace Mono.Xml { internal static class NamespacePlaceholder { } }
namespace mientrylib { internal static class NamespacePlaceholder { } }
namespace gs.engine { internal static class NamespacePlaceholder { } }
namespace FactoryExternal { internal static class NamespacePlaceholder { } }
namespace Soul { internal static class NamespacePlaceholder { } }
namespace Engine.Utility { internal static class NamespacePlaceholder { } }
namespace CurCoreModular { internal static class NamespacePlaceholder { } }
