// Stand-in for namespaces of plug-ins and tools that the scripts import with "using" but never use
// (HighlightingSystem, SQLite4Unity3d, tk2dRuntime.TileMap, ...). A "using" needs the namespace
// to exist, which needs a type in it: each holds one internal placeholder class.
namespace HighlightingSystem { internal static class NamespacePlaceholder { } }
namespace tk2dRuntime.TileMap { internal static class NamespacePlaceholder { } }
namespace SQLite4Unity3d { internal static class NamespacePlaceholder { } }
namespace DataBaseSystem { internal static class NamespacePlaceholder { } }
namespace TcpProto { internal static class NamespacePlaceholder { } }
namespace Ftware { internal static class NamespacePlaceholder { } }
namespace com.ellaro.pokerclub.common { internal static class NamespacePlaceholder { } }
namespace assets.scripts.framework.systems.io.command { internal static class NamespacePlaceholder { } }
namespace FightSystem { internal static class NamespacePlaceholder { } }
namespace DBBeanName { internal static class NamespacePlaceholder { } }
namespace Assets.Scripts.proto { internal static class NamespacePlaceholder { } }
namespace Assets.Scripts.fight.card { internal static class NamespacePlaceholder { } }
namespace Assets.Scripts.Util { internal static class NamespacePlaceholder { } }
namespace Assets.Scripts.CoreScripts.Resource.Data { internal static class NamespacePlaceholder { } }
namespace AssemblyCSharp.prop { internal static class NamespacePlaceholder { } }
