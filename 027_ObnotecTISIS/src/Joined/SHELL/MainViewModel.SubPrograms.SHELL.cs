// The sub-program opening and creation of the main view model (OpenExistingSubProgram, CreateNewSubProgram,
// InitializeSubPrograms): the machine setting's sub-program directory is the configured SubProgram path; the
// part file dialog filter is the parts joined (StringExtensions.Concat); the sub-program default extension is
// not in the sources (the reader throws).
using System;
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly MainViewModelSetting m_Setting = new MainViewModelSetting();

        /// <summary>The settings the main view model reads its folders from.</summary>
        public MainViewModelSetting Setting
        {
            get { return m_Setting; }
        }

        public sealed class MainViewModelSetting
        {
            private readonly MachineSettingFolders m_MachineSetting = new MachineSettingFolders();

            public MachineSettingFolders MachineSetting
            {
                get { return m_MachineSetting; }
            }
        }

        public sealed class MachineSettingFolders
        {
            /// <summary>The folder of the user sub-programs (the configured SubProgram path).</summary>
            public string SubProgramDirectory
            {
                get { return PathConfiguration.Current.GetPath(EnumConfigurationPath.SubProgram); }
            }
        }
    }

    internal static class StringExtensions
    {
        /// <summary>The parts joined.</summary>
        public static string Concat(params string[] _Parts)
        {
            return string.Concat(_Parts);
        }

        /// <summary>The default extension of sub-program files (not in the sources).</summary>
        public static string I18N
        {
            get { throw new NotSupportedException("The sub-program default extension is not available."); }
        }
    }
}

namespace Obnotec.TISIS.Controls
{
    /// <summary>The sub-program manager dialog of a main window (the sub-program management window of its main view model).</summary>
    public class SubProgramManagerDialogView : SubProgramManagement.SubProgramManagementWindow
    {
        public SubProgramManagerDialogView(MainWindow _MainWindow) : base(_MainWindow.MainViewModel)
        {
            Owner = _MainWindow;
        }
    }
}
