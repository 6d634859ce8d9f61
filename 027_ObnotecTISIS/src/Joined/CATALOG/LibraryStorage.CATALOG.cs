using System;
using System.Windows.Input;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class LibraryStorageSettings
    {
        /// <summary>The folder of the storage (<see cref="Path"/>), as the operation library names it.</summary>
        public string PathLibraryStorage
        {
            get { return this.Path; }
            set { this.Path = value; }
        }

        /// <summary>The name of the storage (<see cref="Name"/>).</summary>
        public string LibraryStorageName
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
    }
}

namespace Obnotec.TISIS.Controls.Library
{
    public partial class LibraryStorageSettingDialog
    {
        /// <summary>The folder chosen in the dialog (<see cref="LibraryPath"/>).</summary>
        public string LibaryStorage
        {
            get { return LibraryPath; }
        }

        /// <summary>The name given in the dialog (<see cref="LibraryName"/>).</summary>
        public string LibraryStorageName
        {
            get { return LibraryName; }
        }
    }

    /// <summary>A command that runs an action on its parameter (the library views' item commands).</summary>
    internal sealed class ActionCommand : ICommand
    {
        private readonly Action<object> m_Action;

        public ActionCommand(Action<object> _Action)
        {
            m_Action = _Action;
        }

        public event EventHandler CanExecuteChanged
        {
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object _Parameter)
        {
            return m_Action != null;
        }

        public void Execute(object _Parameter)
        {
            m_Action(_Parameter);
        }
    }
}

namespace Obnotec.TISIS.Library.Data
{
    internal static class LibraryDataNamesCatalog
    {
        extension(TagCollection _Tags)
        {
            /// <summary>Sets the value of the tag of the given name (adds the tag when missing).</summary>
            public void SetTagValue(string _Name, string _Value)
            {
                _Tags[_Name] = _Value;
            }
        }

        extension(LibraryOperation _Operation)
        {
            /// <summary>The operation's unit (<see cref="LibraryOperation.Unit"/>).</summary>
            public Obnotec.DNCLib.EnumUnit EnumUnit => _Operation.Unit;

            /// <summary>The operation's description: its name (<see cref="LibraryOperation.Name"/>).</summary>
            public string Description => _Operation.Name;
        }

        extension(Obnotec.TISIS.Library.LibraryStorage _Storage)
        {
            /// <summary>The storage's folder as a full path (environment variables expanded).</summary>
            public string FullStoragePath => System.IO.Path.GetFullPath(Environment.ExpandEnvironmentVariables(_Storage.Path ?? string.Empty));
        }
    }
}

namespace Obnotec.TISIS.Controls.Library
{
    /// <summary>The configured folders as the operation library asks them (<see cref="Common.PathConfiguration.PathManager.GetPath"/>).</summary>
    internal sealed class PathConfigurations
    {
        private static readonly PathConfigurations s_Instance = new PathConfigurations();

        public static PathConfigurations Instance
        {
            get { return s_Instance; }
        }

        public string GetDirectory(Common.PathConfiguration.EnumConfigurationPath _Path)
        {
            return Common.PathConfiguration.PathManager.Instance.GetPath(_Path);
        }
    }
}
