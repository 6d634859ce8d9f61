// Stand-in for MindFusion namespaces that the parts import without using any of their types
// (MindFusion.Diagramming.Layout, .UI.Wpf, .Wpf.Layout, .Wpf.Routing, MindFusion.Drawing.Wpf,
// MindFusion.Licensing, whose LicenseManager is in the MindFusion.Keyboard.Wpf stand-in):
// each exists and exposes nothing.
namespace MindFusion.Diagramming.Layout { internal static class NamespaceMarker { } }
namespace MindFusion.Diagramming.UI.Wpf { internal static class NamespaceMarker { } }
namespace MindFusion.Diagramming.Wpf.Layout { internal static class NamespaceMarker { } }
namespace MindFusion.Diagramming.Wpf.Routing { internal static class NamespaceMarker { } }
namespace MindFusion.Drawing.Wpf { internal static class NamespaceMarker { } }
namespace MindFusion.Licensing { internal static class NamespaceMarker { } }
