// Namespaces that the machine file imports but takes no type from: declared empty so the
// imports resolve. Empty namespaces are not written to the assembly.
namespace Obnotec.TISIS.Database.Helper.CoordinateTransform { }
namespace Obnotec.TISIS.Common.Helper.CoordinateTransform { }
