// Stand-ins for namespaces of outside libraries that some files import but use nothing from.
// A namespace exists in a compiled library only through a type, hence the empty internal ones.
namespace DigitalRubyShared { internal static class Namespace { } }
namespace Fables.CodeTable { internal static class Namespace { } }
namespace GameDefineType { internal static class Namespace { } }
namespace UnityEngine.UI { internal static class Namespace { } }
namespace UnityEngine.Events { internal static class Namespace { } }
namespace UnityEngine.Networking { internal static class Namespace { } }
namespace UnityEngine.U2D { internal static class Namespace { } }
