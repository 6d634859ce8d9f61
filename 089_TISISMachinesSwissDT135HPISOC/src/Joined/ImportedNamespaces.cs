// Namespaces that the machine file imports but takes no type from: declared empty so the
// imports resolve. Empty namespaces are not written to the assembly.
namespace Obnotec.TISIS.ISOAnalyzer.Data.Operations { }
