namespace Obnotec.TISIS.Right
{
    /// <summary>The succession graph's check of an application option for a document (the option's state in the application rights).</summary>
    internal static class TISISRightsManager
    {
        public static bool HasPrivilege(object _Document, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS.Presentation
{
    /// <summary>The running application (<see cref="System.Windows.Application.Current"/>), whose main window owns the graph's dialogs.</summary>
    internal static class Application
    {
        public static System.Windows.Application Current => System.Windows.Application.Current;
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>The user the graph checks rights for: the logged-on user.</summary>
    internal static partial class UserRightsService
    {
        /// <summary>Name of the logged-on user (null while nobody is logged on).</summary>
        public static string CurrentUserName => global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().UserName;
    }

    /// <summary>The graph's check of an application option for a user (the option's state in the application rights).</summary>
    internal static class UserRightsManagementService
    {
        public static bool UserHasRightsForOption(string _UserName, Obnotec.TISIS.Right.EnumApplicationOption _Option)
        {
            return Obnotec.TISIS.Right.RightManager.GetApplicationOption(_Option);
        }
    }

    /// <summary>Text keys of the option names the graph's password window shows (each key is its own name).</summary>
    internal static class OptionStringNames
    {
        internal const string OptionGroupSequence = "OptionGroupSequence";

        internal const string ctrlsPg_NewProgInSuc = "ctrlsPg_NewProgInSuc";
    }
}
