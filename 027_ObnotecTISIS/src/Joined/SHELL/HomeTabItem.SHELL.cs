// What the home ribbon's program retrieval calls: the device of the main window
// (the controller of the main view model's NC controller service), the check that a device is there
// (DncHelper.TryGetDncDevice), the path of a program channel on the CNC, the check of an NC
// program file name, and the library rights check (TISIS.UserRights.UserRights, which inside the
// ribbon's namespace is named below it). The CNC path layout and the error text of a missing
// device are not given by the program: throwing stand-ins.
using System;
using System.IO;
using System.Linq;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>The NC device of the program: the controller of the main view model's NC controller service, or null.</summary>
        public NCController DeviceSettings
        {
            get
            {
                NCControllerService l_Service = MainViewModel == null || MainViewModel.Services == null ? null : MainViewModel.Services.OfType<NCControllerService>().FirstOrDefault();
                return l_Service == null ? null : l_Service.Controller;
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.Ribbon
{
    internal static class DncHelper
    {
        /// <summary>True when there is an NC device; otherwise <paramref name="_Error"/> is the key of the error text.</summary>
        public static bool TryGetDncDevice(NCController _Device, out string _Error)
        {
            if (_Device != null)
            {
                _Error = null;
                return true;
            }
            _Error = NoDeviceErrorKey;
            return false;
        }

        /// <summary>Key of the text shown when no NC device is there (not given by the program).</summary>
        private static string NoDeviceErrorKey
        {
            get { throw new NotSupportedException("DncHelper: the error text of a missing device is not given by the program."); }
        }
    }
}

namespace Obnotec.TISIS.Controls.Ribbon.TISIS.UserRights
{
    /// <summary>The rights of the logged-on user as the home ribbon checks them (the application options, in force).</summary>
    internal sealed class UserRights
    {
        private static readonly UserRights s_Instance = new UserRights();

        public static UserRights Instance
        {
            get { return s_Instance; }
        }

        public bool HasRight(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS.Services.Focas.Data
{
    public partial class NCProgramChannelInfo
    {
        /// <summary>Path of the program on the CNC (its layout is not given by the program).</summary>
        public string CNCPath
        {
            get { throw new NotSupportedException("NCProgramChannelInfo.CNCPath: the CNC path layout is not given by the program."); }
        }
    }
}

namespace Obnotec.TISIS.StringExtension
{
    internal static class NCProgramNameExtensions
    {
        extension(string _Name)
        {
            /// <summary>True when the name can be used as the program's file name as it is: not empty, no invalid character, with an extension.</summary>
            public bool IsValidNCProgramName()
            {
                return !string.IsNullOrWhiteSpace(_Name)
                    && _Name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                    && Path.HasExtension(_Name);
            }
        }
    }
}
