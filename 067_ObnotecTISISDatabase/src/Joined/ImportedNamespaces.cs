// Namespaces that files of this part import but take no type from (older homes of DNC, analyzer,
// backend, localization and table-adapter classes): declared empty so the
// imports resolve. Empty namespaces are not written to the assembly, so nothing outside sees them.
namespace Obnotec.DNCLib.Communication { }
namespace Obnotec.ISIS.ISOAnalyzer.Data.Commands { }
namespace Obnotec.ISIS.ISOAnalyzer.Data.Defines { }
namespace Obnotec.ISIS.ISOAnalyzer.Data.Programs { }
namespace Obnotec.ISIS.ISOAnalyzer.Data.VariableStructure { }
namespace Obnotec.TISIS.Database.Tables { }
namespace Obnotec.TISIS.Database.ISOFileListDataSetTableAdapters { }
namespace Obnotec.TISIS.Localization.Localize { }
namespace TISIS.MachineBackend.N930_R2A._1P_1.MachineVariablesDatabase { }
// Imported by the article rules, which take no type from them.
namespace Obnotec.DNCLib.Interface { }
namespace Obnotec.DNCLib.Interfaces { }
namespace Obnotec.DNCLib.Kinematic.Data { }
namespace TISIS.Common { }
namespace Obnotec.DNCLib.Utilities { }
namespace Obnotec.ISIS.Data { }
namespace Obnotec.ISOAnalyzer.Data { }
namespace Obnotec.TISIS.Base { }
namespace Obnotec.TISIS.Database.Common { }
namespace Obnotec.TISIS.MachineBackend.Common { }
