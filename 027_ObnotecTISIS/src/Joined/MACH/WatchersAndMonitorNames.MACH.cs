// Names the watchers, the update check, the camera view and the plant menu bar
// read that stand nowhere else. Hidden or unknown sources (the packing of a release number, the
// machine's system parameters, the eHome folder, the package-design test, the format of the
// geometric feature files) are throwing stand-ins.
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Obnotec.DNCLib;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.Services.Update
{
    internal static class ReleaseVersionNumbers
    {
        /// <summary>The version a release number stands for (its packing is not known in this build).</summary>
        internal static Version ToVersion(this long _Number)
        {
            throw new NotSupportedException("The packing of a version in a release number is not available.");
        }
    }
}

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    /// <summary>Parts of the paths of the program's files, read from their descriptions.</summary>
    internal enum EnumProgram
    {
        /// <summary>What stands between the watched feature folder and a changed file's name (e.Name).</summary>
        GeometricFeaturesFileName,
    }

    internal static class EnumProgramDescriptions
    {
        /// <summary>The text of the path part (not in the sources).</summary>
        internal static string ToEnumDescription(this EnumProgram _Value)
        {
            throw new NotSupportedException("EnumProgram." + _Value + ": the path part is not in the source.");
        }
    }

    /// <summary>The feature files of the geometric features folder.</summary>
    internal static class Features
    {
        /// <summary>The features a json feature file holds (the format of the files is not known in this build).</summary>
        internal static FeaturesManagementBase LoadFromJSonFile(string _FileName)
        {
            throw new NotSupportedException("The format of the geometric feature files is not available.");
        }
    }

    /// <summary>The form (program document) of a tab: its machine type and program file type.</summary>
    internal sealed class FormControl
    {
        private readonly ProgramDocumentBase m_Document;

        internal FormControl(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The machine type of the form's document.</summary>
        public EnumMachineType MachineType
        {
            get { return m_Document.MachineType; }
        }

        /// <summary>The file type of the form's programs (the machine type of its files).</summary>
        public EnumMachineType ProgramFileType
        {
            get { return m_Document.MachineType; }
        }
    }

    /// <summary>The forms the watchers reload: a form's control and the features mapped to its file type.</summary>
    internal static class DataModule
    {
        internal static FormControl GetFormControl(ProgramDocumentBase _Form)
        {
            return new FormControl(_Form);
        }

        /// <summary>The filter of the forms of a program file type: the file type itself.</summary>
        internal static EnumMachineType GetFormProgramFileTypeFilterBase(EnumMachineType _ProgramFileType)
        {
            return _ProgramFileType;
        }

        /// <summary>Maps loaded features onto the forms of a file type (the mapping is not known in this build).</summary>
        internal static void MapFeaturesValues(EnumMachineType _Filter, FeaturesManagementBase _Features)
        {
            throw new NotSupportedException("The mapping of loaded features onto the forms is not available.");
        }
    }

    internal static class FeatureWatcherDocumentNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The form of the tab: the program document itself.</summary>
            public ProgramDocumentBase FormDocument
            {
                get { return _Document; }
            }
        }

        extension(DocumentProgram _Program)
        {
            /// <summary>Reloads the document's program from its file (not available in this build).</summary>
            public Task LoadAsync(string _FileName, object _Options)
            {
                throw new NotSupportedException("Reloading a program document from its file is not available.");
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportSettings
    {
        /// <summary>The reference point (Bezugspunkt) of the tool the setting is for.</summary>
        public int Bezugspunkt { get; set; }

        /// <summary>The number of the tool (NrTool) the setting is for.</summary>
        public int NrTool { get; set; }

        /// <summary>The support's number (<see cref="SupportNumber"/>).</summary>
        public int Number
        {
            get { return SupportNumber; }
            set { SupportNumber = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.Camera
{
    /// <summary>The machine back end the camera view reads the machine's system parameters from.</summary>
    internal sealed class MachineBackend
    {
        public static readonly MachineBackend Instance = new MachineBackend();

        private MachineBackend()
        {
        }

        public MachineSystemParameters SystemParameters { get; } = new MachineSystemParameters();
    }

    internal sealed class MachineSystemParameters
    {
        /// <summary>Reads a system parameter of the machine (not available in this build).</summary>
        public bool? Read(string _Name, out double _Value, double _Default)
        {
            throw new NotSupportedException("The machine's system parameters are not available.");
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.MachinePlant
{
    /// <summary>The folders of the installation (eHome is not known in this build).</summary>
    internal static class GlobalVariables
    {
        public static string eHome
        {
            get { throw new NotSupportedException("The eHome folder is not available."); }
        }
    }

    /// <summary>The article packages: whether a file is a package design (not known in this build).</summary>
    internal static class PackagesManager
    {
        public static bool CheckIfIsPackageDesigns(string _FileName)
        {
            throw new NotSupportedException("The package design test is not available.");
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.MachinePlant.Preferences.MachineSetup
{
    /// <summary>The machine set-up dialog: the settings dialog of the main view-model.</summary>
    internal static class MachineSetupDialog
    {
        public static void Open(MainViewModel _MainViewModel)
        {
            _MainViewModel.ShowSettingsDialog();
        }
    }
}
