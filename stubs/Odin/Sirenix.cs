// Stand-in for the Sirenix Odin Inspector attributes: editor-only markings with no effect at run
// time. The files only import the namespace, which exists in a library only through a type.
namespace Sirenix.OdinInspector { internal static class Namespace { } }
