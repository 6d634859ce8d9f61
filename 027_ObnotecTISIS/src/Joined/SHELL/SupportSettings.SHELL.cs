using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>
    /// The values a support entry takes from its installed package when the main program builds the
    /// supports settings file (MainViewModel): the support file it is matched by, its shown name, the
    /// package's program pieces and the selected one.
    /// </summary>
    public partial class SupportSettings
    {
        private string _SupportFile;
        private string _DisplayCompleteName;
        private bool _IsFromFocas;
        private bool _AutoOriginEnabled;
        private ObservableCollection<ProgramPiece> _ProgramPieces = new ObservableCollection<ProgramPiece>();
        private ProgramPiece _SelectedProgramPiece;

        [XmlElement]
        public string SupportFile
        {
            get { return _SupportFile; }
            set { _SupportFile = value; OnPropertyChanged(nameof(SupportFile)); }
        }

        [XmlElement]
        public string DisplayCompleteName
        {
            get { return _DisplayCompleteName; }
            set { _DisplayCompleteName = value; OnPropertyChanged(nameof(DisplayCompleteName)); }
        }

        [XmlElement]
        public bool IsFromFocas
        {
            get { return _IsFromFocas; }
            set { _IsFromFocas = value; OnPropertyChanged(nameof(IsFromFocas)); }
        }

        [XmlElement]
        public bool AutoOriginEnabled
        {
            get { return _AutoOriginEnabled; }
            set { _AutoOriginEnabled = value; OnPropertyChanged(nameof(AutoOriginEnabled)); }
        }

        [XmlArray]
        public ObservableCollection<ProgramPiece> ProgramPieces
        {
            get { return _ProgramPieces; }
            set { _ProgramPieces = value; OnPropertyChanged(nameof(ProgramPieces)); }
        }

        [XmlElement]
        public ProgramPiece SelectedProgramPiece
        {
            get { return _SelectedProgramPiece; }
            set { _SelectedProgramPiece = value; OnPropertyChanged(nameof(SelectedProgramPiece)); }
        }

        /// <summary>Sets <see cref="MachineType"/> from the name of an <see cref="EnumMachineType"/> member; an unknown name leaves it as it is.</summary>
        public void SetEnumMachineName(string _MachineName)
        {
            EnumMachineType l_Type;
            if (Enum.TryParse(_MachineName, out l_Type))
                MachineType = l_Type;
        }

        /// <summary>Takes the package support's current values: its file, number, description and machine type.</summary>
        public void SetProperties(ToolSupport _Properties)
        {
            if (_Properties == null)
                return;
            SupportFile = _Properties.SupportFile;
            SupportNumber = _Properties.SupportNumber;
            Description = _Properties.Description;
            MachineType = _Properties.MachineType;
        }
    }
}

namespace Obnotec.TISIS.Controls.SupportManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.Database;

    public partial class SupportSettings
    {
        /// <summary>
        /// The stored support entries (the main view model's supports settings file) of the machine
        /// types of the given machines.
        /// </summary>
        public static IEnumerable<SupportSettings> CreateSupportSettings(IEnumerable<IMachine> _Machines)
        {
            SupportsSettingsFile l_File = MainViewModel.Instance == null ? null : MainViewModel.Instance.SupportsSettingsFile;
            if (l_File == null || l_File.ToolsSupports == null || _Machines == null)
                return Enumerable.Empty<SupportSettings>();
            HashSet<EnumMachineType> l_Types = new HashSet<EnumMachineType>(_Machines.Where(_M => _M != null).Select(_M => _M.DncLibMachineType));
            return l_File.ToolsSupports.Where(_S => l_Types.Contains(_S.MachineType)).ToList();
        }
    }

    public partial class SupportManagementView
    {
        /// <summary>The support groups per machine type (MachineSupportSettings).</summary>
        public System.Collections.ObjectModel.ObservableCollection<MachineSupportsSetting> Machines
        {
            get { return MachineSupportSettings; }
        }
    }
}

namespace Obnotec.TISIS
{
    using System.Collections.Generic;
    using Obnotec.TISIS.Controls.ReceptionFile;
    using Obnotec.TISIS.Database;

    public partial class MainViewModel
    {
        /// <summary>The machines of the machine database (MachineContainer).</summary>
        public IEnumerable<IMachine> GetMachines()
        {
            return MachineContainer.GetMachines();
        }
    }
}
