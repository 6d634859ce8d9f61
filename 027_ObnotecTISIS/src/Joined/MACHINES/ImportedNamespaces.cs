// Namespaces the MACHINES folders import that hold nothing the code uses (left from the
// assemblies the code was written against); declared empty so the using lines stand.
namespace Obnotec.TISIS.Base.Framework.Contracts { }
namespace Obnotec.TISIS.Configuration.Class { }
namespace Obnotec.DNCLib.DirectoryFilterProvider { }
namespace Obnotec.DNCLib.Part.Main { }
namespace LibNC { }
namespace Obnotec.TISIS.BackendMachine { }
namespace TISIS.CommandManager { }
namespace TISIS.CommandManager.Controls { }
namespace TISIS.CAM.Command { }
namespace Shell32 { }
