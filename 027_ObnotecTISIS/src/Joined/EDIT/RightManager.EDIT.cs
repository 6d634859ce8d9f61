// The edition view reads the rights under these names: the rights event under its
// plural name, a right of the application, and the application's saved user choices.
using System;
using Microsoft.Win32;

namespace Obnotec.TISIS.Right
{
    public static partial class RightManager
    {
        /// <summary>The rights changed (<see cref="RightChanged"/>).</summary>
        public static event EventHandler<EventArgs> RightsChanged
        {
            add { RightChanged += value; }
            remove { RightChanged -= value; }
        }

        /// <summary>Whether the application grants the option (<see cref="GetApplicationOption"/>).</summary>
        public static bool GetRight(ApplicationInfo _Application, EnumApplicationOption _Option)
        {
            return GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The application's saved user choices (in the current user's registry).</summary>
    public sealed class ApplicationInfo
    {
        public static readonly ApplicationInfo Instance = new ApplicationInfo();

        private ApplicationInfo()
        {
        }

        /// <summary>Saves a yes/no choice under the key of the path (the two texts name a sub-key and a description; empty for none).</summary>
        public void SaveBool(string _RegistryPath, string _RegistryKey, string _Name, string _SubKey, string _Description, bool _Value)
        {
            string lPath = string.IsNullOrEmpty(_RegistryKey) ? _RegistryPath : _RegistryPath + "\\" + _RegistryKey;
            if (!string.IsNullOrEmpty(_SubKey))
                lPath += "\\" + _SubKey;
            using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey(lPath))
            {
                lKey?.SetValue(_Name, _Value ? 1 : 0, RegistryValueKind.DWord);
            }
        }
    }

    /// <summary>Where the user's choices are saved in the registry.</summary>
    public sealed class UserSettings
    {
        public static readonly UserSettings Current = new UserSettings();

        /// <summary>The key of the edition choices under the program's path (its name is not in the sources).</summary>
        public static string RegistryKey
        {
            get { throw new NotSupportedException("UserSettings.RegistryKey: the registry key of the edition choices is not in the source."); }
        }

        private UserSettings()
        {
        }

        /// <summary>The program's path in the current user's registry (the path is not in the sources).</summary>
        public string RegistryPath
        {
            get { throw new NotSupportedException("UserSettings.RegistryPath: the program's registry path is not in the source."); }
        }
    }

    /// <summary>An error of the program that stops the running operation.</summary>
    public class TisisException : Exception
    {
        public TisisException()
        {
        }

        public TisisException(string _Message) : base(_Message)
        {
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>Analyzes every program of the document again (<see cref="Document.PTODocument.AnalyzeSuccession"/>).</summary>
        private void ValidateAllPrograms(Document.PTODocument _Document, System.Windows.Threading.Dispatcher _Dispatcher)
        {
            _Document?.AnalyzeSuccession(_Dispatcher);
        }
    }
}
