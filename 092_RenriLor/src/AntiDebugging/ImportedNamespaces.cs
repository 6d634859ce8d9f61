// Namespaces that ArcSegment.cs, GeometryHelper.cs and HighlightSettings.cs import but use no
// type of (engine defines, ISO analyzer classes and editor UI): declared empty so the imports
// resolve.
namespace mwToolpathDefines { }
namespace mwGeometricalDefines { }
namespace CADCAMInterface { }
namespace Obnotec.ISIS.ISOAnalyzer.Classes { }
namespace Obnotec.ISIS.ISOAnalyzer.UI.Controls.TextEditor { }
