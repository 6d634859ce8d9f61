// Namespaces that files of this program import but take no type from (earlier homes of the
// helpers, constants, services and views of this program and of DNCLib's article, tool, machine
// and path classes): declared empty so the imports resolve. Empty namespaces are not written to
// the assembly, so nothing outside sees them.
namespace Obnotec.TISISDiff.Helpers { }
namespace Obnotec.TISISDiff.Helpers.Diff { }
namespace Obnotec.TISISDiff.Services { }
namespace Obnotec.TISISDiff.TrackedObjects { }
namespace Obnotec.TISISDiff.Views.ToolsDiffView.SelectionObjectInViewer { }
namespace Obnotec.DNCLib.Article { }
namespace Obnotec.DNCLib.Article.Container { }
namespace Obnotec.DNCLib.Tools.Offsets { }
namespace Obnotec.DNCLib.Machine { }
namespace Obnotec.DNCLib.EditorManagers { }
namespace Obnotec.DNCLib.Paths { }
namespace Obnotec.DNCLib.Mecanic { }
namespace Obnotec.TISIS.Common.Project.XmlElement { }
namespace Obnotec.TISIS.TemplateTranslation { }
namespace Obnotec.TISIS.Machine.Kernel { }
