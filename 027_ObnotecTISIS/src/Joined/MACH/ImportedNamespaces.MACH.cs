// Namespaces the MACH folders import that hold nothing the code uses (left from the assemblies
// the code was written against); declared empty so the using lines stand.
namespace Obnotec.TISIS.Setup { }
namespace Obnotec.TISIS.Locale { }
namespace Obnotec.TISIS.Wizard { }
namespace Obnotec.TISIS.MVVM { }
namespace Obnotec.TISIS.Tracking { }
namespace Obnotec.TISIS.MachineLogger { }
namespace Obnotec.TISIS.Logs.LoggingSystem.Enums { }
namespace Obnotec.TISIS.NCControlECSStudio { }
namespace Obnotec.TISIS.Controls.Overview.Usb { }
namespace Obnotec.TISIS.Controls.CustomContextMenu { }
namespace Obnotec.TISIS.Controls.UserControls { }
namespace Obnotec.TISIS.Service.Print.CardPrinter.FileProcessingIO { }
namespace Obnotec.TISIS.Service.Print.CardPrinter.Data { }
namespace Obnotec.TISIS.Views.MonitorView.MachineList.Tile { }
namespace Obnotec.TISIS.Views.Monitor { }
namespace TISIS.History { }
namespace TISIS.Base.Controls.Behaviour { }
namespace PreventiveMaintenance.Controls.Controls.DataSetList { }
namespace Obnotec.TISIS.Monitoring.Data.RoS { }
namespace Obnotec.TISIS.Views.MachineList { }
