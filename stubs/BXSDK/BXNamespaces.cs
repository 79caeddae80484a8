// Plain stand-in: the maker's SDK namespaces that the game's files import but take nothing from.
// A namespace is seen from another assembly only through a type in it, so each holds one empty one.
namespace BXGame { internal static class Namespace { } }
namespace BXSDKUtil { internal static class Namespace { } }
namespace MELBETRO { internal static class Namespace { } }
namespace Notice { internal static class Namespace { } }
namespace Config { internal static class Namespace { } }
namespace Obnotro.GameCore.Util { internal static class Namespace { } }
namespace Hotfix_LT.UI { internal static class Namespace { } }
