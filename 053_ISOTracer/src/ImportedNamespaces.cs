// Namespaces that files of this program import but take no type from (earlier homes of the
// function cycles, drawing tools, reflection helpers, grid sources and of TISIS.Common's window,
// enumeration and miscellaneous classes): declared empty so the imports resolve.
namespace ISOTracer.Functions.Common { }
namespace ISOTracer.Functions.Cycles { }
namespace ISOTracer.Drawing.Tools.Fixed { }
namespace ISOTracer.Drawing.Tools.Dynamic { }
namespace ISOTracer.DataGrid.ItemsSource { }
namespace ISOTracer.Reflection.Attributes { }
namespace ISOTracer.Reflection.Data { }
namespace ISOTracer.Utilities.Extensions { }
namespace ISOTracer.Data.Entities { }
namespace Obnotec.TISIS.Common.Controls.Windows { }
namespace Obnotec.TISIS.Common.Enumerations.Localization { }
namespace Obnotec.TISIS.Common.Miscellaneous { }
