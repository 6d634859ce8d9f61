// Role, keyboard-shortcut, right and dongle helpers of the edition views, written from their
// callers (RawISOEditorDocumentView, EditionMainView, PartInfoMainView).
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    /// <summary>Roles a user can log in with (role names of the authorization manager).</summary>
    public enum ERole
    {
        NONE,
        OPERATOR,
        PROGRAMMER,
        ADMINISTRATOR,
    }

    /// <summary>Reads the role of the logged-in user from the authorization manager.</summary>
    public static class RolesAccessAssistant
    {
        public static ERole GetCurrentRole()
        {
            var lRole = AuthorizationManager.CurrentCurrentRole;
            ERole lResult;
            if (lRole == null || string.IsNullOrEmpty(lRole.Name) || !Enum.TryParse(lRole.Name, true, out lResult))
                return ERole.NONE;
            return lResult;
        }
    }

    /// <summary>
    /// Holder of the application-wide services the views call through one name: the user rights,
    /// the licence manager events, the culture resources and the assembly resource URIs.
    /// </summary>
    internal static class Singleton
    {
        internal static class Security
        {
            internal static class UserRight
            {
                internal static bool IsOptionAvailableForProgram(EnumApplicationOption _Option)
                {
                    return RightManager.GetApplicationOption(_Option);
                }

                internal static bool IsOptionAvailable(EnumApplicationOption _Option)
                {
                    return RightManager.GetApplicationOption(_Option);
                }

                internal static bool CheckRight(EnumApplicationOption _Option)
                {
                    return RightManager.GetApplicationOption(_Option);
                }

                /// <summary>True when the right set passed (the document's user right) grants developer access.</summary>
                internal static bool IsDevelopper(object _UserRight)
                {
                    if (_UserRight is bool lIsDevelopper)
                        return lIsDevelopper;
                    return _UserRight != null && string.Equals(_UserRight.ToString(), "Developper", StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        internal static class LicenseManager
        {
            internal static event EventHandler<EventArgs> LicenceChanged
            {
                add { Obnotec.TISIS.License.LicenseManager.LicenceChanged += value; }
                remove { Obnotec.TISIS.License.LicenseManager.LicenceChanged -= value; }
            }
        }

        internal static class CultureManager
        {
            internal static CultureResources Default { get; } = new CultureResources();

            internal sealed class CultureResources
            {
                /// <summary>Resource of the running application's resource dictionaries (theme brushes ...).</summary>
                public object GetResource(string _Key)
                {
                    return Application.Current?.TryFindResource(_Key);
                }
            }
        }

        internal static class AssemblyResourceUriProvider
        {
            /// <summary>
            /// Pack URI of an image resource of this assembly named with dots
            /// ("Image.PartInfoFeatures.X" -> /Image/PartInfoFeatures/X.png).
            /// </summary>
            internal static Uri GetAssemblyResourceUri(string _ResourceName)
            {
                return new Uri("pack://application:,,,/Obnotec.TISIS;component/" + _ResourceName.Replace('.', '/') + ".png");
            }
        }
    }
}

namespace Obnotec.TISIS.Right
{
    /// <summary>Right checks of a document: every option asked must be granted.</summary>
    public static class TISISRight
    {
        public static bool HasRight(ProgramDocumentBase _Document, params EnumApplicationOption[] _Options)
        {
            return _Options.All(RightManager.GetApplicationOption);
        }
    }

    /// <summary>
    /// Licence dongle check. No dongle driver is present in this build: every check reports
    /// that no dongle (and so no token for the option) was found.
    /// </summary>
    public static class DongleHelper
    {
        public static bool Validate(object _Feature, EnumApplicationOption _Option)
        {
            return false;
        }
    }
}

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>Application shortcuts a key press may stand for.</summary>
    public enum EKeyBoardShortcutAction
    {
        None,
        SaveCurrentFile,
        SaveAllFiles,
        Undo,
        Redo,
        CloseCurrentFile,
        CloseAllFiles,
        PrintCurrentFile,
    }

    public static class KeyboardShortcutHelper
    {
        /// <summary>Maps the key and the Ctrl/Shift modifiers of a key event to a shortcut action.</summary>
        public static EKeyBoardShortcutAction GetEKeyBoardShortcutActionFromEvent(KeyEventArgs _EventArgs)
        {
            Key lKey = _EventArgs.Key == Key.System ? _EventArgs.SystemKey : _EventArgs.Key;
            ModifierKeys lModifiers = System.Windows.Input.Keyboard.Modifiers;
            bool lCtrl = (lModifiers & ModifierKeys.Control) != 0;
            bool lShift = (lModifiers & ModifierKeys.Shift) != 0;
            if (!lCtrl)
                return EKeyBoardShortcutAction.None;
            switch (lKey)
            {
                case Key.S: return lShift ? EKeyBoardShortcutAction.SaveAllFiles : EKeyBoardShortcutAction.SaveCurrentFile;
                case Key.Z: return EKeyBoardShortcutAction.Undo;
                case Key.Y: return EKeyBoardShortcutAction.Redo;
                case Key.W:
                case Key.F4: return lShift ? EKeyBoardShortcutAction.CloseAllFiles : EKeyBoardShortcutAction.CloseCurrentFile;
                case Key.P: return EKeyBoardShortcutAction.PrintCurrentFile;
                default: return EKeyBoardShortcutAction.None;
            }
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>Editing functions a key combination stands for.</summary>
    public enum KeyCombinationFunction
    {
        None,
        Cut,
        New,
        Search,
        Find,
        Delete,
        Undo,
        Redo,
    }

    /// <summary>
    /// Links a key to its editing function. Letter keys count only with Ctrl or Alt held (the
    /// callers test which modifier); F3 and Delete count alone.
    /// </summary>
    public static class KeyFunctionLinker
    {
        public static KeyCombinationFunction KeyToKeyCombination(KeyEventArgs _EventArgs)
        {
            Key lKey = _EventArgs.Key == Key.System ? _EventArgs.SystemKey : _EventArgs.Key;
            switch (lKey)
            {
                case Key.F3: return KeyCombinationFunction.Search;
                case Key.Delete: return KeyCombinationFunction.Delete;
            }
            if ((System.Windows.Input.Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) == 0)
                return KeyCombinationFunction.None;
            switch (lKey)
            {
                case Key.X: return KeyCombinationFunction.Cut;
                case Key.N: return KeyCombinationFunction.New;
                case Key.F: return KeyCombinationFunction.Find;
                case Key.Z: return KeyCombinationFunction.Undo;
                case Key.Y: return KeyCombinationFunction.Redo;
                default: return KeyCombinationFunction.None;
            }
        }
    }
}
