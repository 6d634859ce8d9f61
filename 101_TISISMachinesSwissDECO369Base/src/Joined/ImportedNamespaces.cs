// Namespaces that the machine file imports but takes no type from: declared empty so the
// imports resolve. Empty namespaces are not written to the assembly.
namespace Obnotec.TISIS.Database.DBTree { }
namespace Obnotec.TISIS.Database.EventRules.Exant_Artiks { }
namespace Obnotec.TISIS.Database.ToolRules { }
namespace Obnotec.TISIS.Database.HardwareConfig { }
namespace TISIS.Machines.SwissDECO36_9.HardwareConfiguration { }
