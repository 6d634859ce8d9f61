// The licence manager of the program, not System.ComponentModel's (files import both namespaces).
global using LicenseManager = Obnotec.TISIS.License.LicenseManager;
// The user-rights windows name the program's own account and group classes TISISUser/TISISGroup;
// the user-rights part (044) declares them as PELDANIXUser/PELDANIXGroup.
global using TISISUser = TISIS.UserRights.Data.Users.PELDANIXUser;
global using TISISGroup = TISIS.UserRights.Data.Groups.PELDANIXGroup;
// The main window and its view menu name the view alignment eViewAlignment / ViewAlignement.
global using eViewAlignment = Obnotec.TISIS.EnumViewAlignment;
global using ViewAlignement = Obnotec.TISIS.EnumViewAlignment;
// The splash and about windows read the program version from the help part's VersionInfo (003).
global using VersionInfo = TISIS.Help.Common.VersionInfo;
// The application events the main view model sends (shutdown, refused right).
global using EnumEvent = Obnotec.TISIS.Global.Enum.EnumEvent;
// The user edition window names its account editors TisisUserControl/TISISUserControl, LocalOSUserControl
// and DomainOSUserControl; the Windows account editors are declared as Windows*UserControl.
global using TisisUserControl = Obnotec.TISIS.Controls.UserRights.Controls.Users.TISISUserControl;
global using LocalOSUserControl = Obnotec.TISIS.Controls.UserRights.Controls.Users.WindowsLocalUserControl;
global using DomainOSUserControl = Obnotec.TISIS.Controls.UserRights.Controls.Users.WindowsDomainUserControl;
// The main view model names the part variable and part info tabs PartVariableView/PartInfoView.
global using PartVariableView = Obnotec.TISIS.Views.PartVariableView.PartVariableMainView;
global using PartInfoView = Obnotec.TISIS.Views.PartInfoView.PartInfoMainView;
// The part info tab's fill-variables button names the part kind with machine part variables in the
// program's namespace; the part files (050) declare it.
global using MachinePtoPtoMachinePartVariable = Obnotec.DNCLib.Part.Data.MachinePtoPtoMachinePartVariable;
