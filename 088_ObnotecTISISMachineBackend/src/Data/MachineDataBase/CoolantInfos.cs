using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Coolant readings and flags for a machine; each optional valve reading is created only when
    /// the machine's software version reports it, otherwise it stays null with its Present flag
    /// false.
    /// </summary>
    public partial class CoolantInfos : INotifyPropertyChanged
    {
        public readonly StaticsMachineInformations StaticsMachineInformations;

        public CoolantInfos(StaticsMachineInformations _StaticsMachineInformations)
        {
            StaticsMachineInformations = _StaticsMachineInformations;
            CoolantInactivation = new SingleValueData<bool>(CncMemoryLocation.InactifCoolant, MachineConstants.GetAlways);
            CoolantPressureControlInhibition = new SingleValueData<bool>(CncMemoryLocation.InactifGestionPressionCoolant, MachineConstants.GetAlways);
            // True from version 313 upward; this flag is set independently of the per-valve checks
            // below, which start at 319.
            CoolantEvManagement = (_StaticsMachineInformations.NumericVersion > 312);
            // Odd-numbered valves 1, 3, 5 and 7 appear from version 319; even-numbered valves 2,
            // 4, 6 and 8 need 320. A version-319 machine thus has CoolantEv1 set and CoolantEv2
            // null.
            if (_StaticsMachineInformations.NumericVersion >= 319)
            {
                CoolantEv1 = new SingleValueData<bool>(CncMemoryLocation.Coolant1, MachineConstants.GetAlways);
                CoolantEv1Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 320)
            {
                CoolantEv2 = new SingleValueData<bool>(CncMemoryLocation.Coolant2, MachineConstants.GetAlways);
                CoolantEv2Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 319)
            {
                CoolantEv3 = new SingleValueData<bool>(CncMemoryLocation.Coolant3, MachineConstants.GetAlways);
                CoolantEv3Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 320)
            {
                CoolantEv4 = new SingleValueData<bool>(CncMemoryLocation.Coolant4, MachineConstants.GetAlways);
                CoolantEv4Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 319)
            {
                CoolantEv5 = new SingleValueData<bool>(CncMemoryLocation.Coolant5, MachineConstants.GetAlways);
                CoolantEv5Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 320)
            {
                CoolantEv6 = new SingleValueData<bool>(CncMemoryLocation.Coolant6, MachineConstants.GetAlways);
                CoolantEv6Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 319)
            {
                CoolantEv7 = new SingleValueData<bool>(CncMemoryLocation.Coolant7, MachineConstants.GetAlways);
                CoolantEv7Present = true;
            }

            if (_StaticsMachineInformations.NumericVersion >= 320)
            {
                CoolantEv8 = new SingleValueData<bool>(CncMemoryLocation.Coolant8, MachineConstants.GetAlways);
                CoolantEv8Present = true;
            }

            // A CoolantPreheatMax of zero or below means no preheat module; the bypass reading
            // below is still created either way.
            CoolantPreheatPresent = _StaticsMachineInformations.CoolantPreheatMax > 0;
            // Created unconditionally, so it is never null even when CoolantPreheatPresent is
            // false.
            CoolantPreheatBypass = new SingleValueData<bool>(CncMemoryLocation.EtatPreChauffageCoolant, MachineConstants.GetAlways);
        }

        /// <summary>
        /// None of the properties in this class raise PropertyChanged, so bindings see only the
        /// values set during construction.
        /// </summary>
        SingleValueData<bool> _CoolantInactivation;

        /// <summary>
        /// Permet de forcer l'état inactif du coolant.
        /// </summary>
        public SingleValueData<bool> CoolantInactivation
        {
            get
            {
                return _CoolantInactivation;
            }
            set
            {
                _CoolantInactivation = value;
            }
        }

        SingleValueData<bool> _CoolantPressureControlInhibition;

        /// <summary>
        /// Permet l'inhibition de la gestion de pression de coolant.
        /// </summary>
        public SingleValueData<bool> CoolantPressureControlInhibition
        {
            get
            {
                return _CoolantPressureControlInhibition;
            }
            set
            {
                _CoolantPressureControlInhibition = value;
            }
        }

        bool _CoolantEvManagement;

        /// <summary>
        /// Permet de savoir si la machine gère les électrovannes du coolant.
        /// </summary>
        public bool CoolantEvManagement
        {
            get
            {
                return _CoolantEvManagement;
            }
            set
            {
                _CoolantEvManagement = value;
            }
        }

        SingleValueData<bool> _CoolantEv1;

        /// <summary>
        /// Etat de l'électrovanne de coolant 1.
        /// </summary>
        public SingleValueData<bool> CoolantEv1
        {
            // Null on versions below 319; check CoolantEv1Present before reading Value.
            get
            {
                return _CoolantEv1;
            }
            set
            {
                _CoolantEv1 = value;
            }
        }

        bool _CoolantEv1Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 1.
        /// </summary>
        public bool CoolantEv1Present
        {
            get
            {
                return _CoolantEv1Present;
            }
            // Setting this flag does not create or clear CoolantEv1, so the flag and the object
            // can fall out of step if either is assigned on its own.
            set
            {
                _CoolantEv1Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv2;

        /// <summary>
        /// Etat de l'électrovanne de coolant 2.
        /// </summary>
        public SingleValueData<bool> CoolantEv2
        {
            // Null on versions below 320; check CoolantEv2Present before reading Value.
            get
            {
                return _CoolantEv2;
            }
            set
            {
                _CoolantEv2 = value;
            }
        }

        bool _CoolantEv2Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 2.
        /// </summary>
        public bool CoolantEv2Present
        {
            get
            {
                return _CoolantEv2Present;
            }
            set
            {
                _CoolantEv2Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv3;

        /// <summary>
        /// Etat de l'électrovanne de coolant 3.
        /// </summary>
        public SingleValueData<bool> CoolantEv3
        {
            // Null on versions below 319; check CoolantEv3Present before reading Value.
            get
            {
                return _CoolantEv3;
            }
            set
            {
                _CoolantEv3 = value;
            }
        }

        bool _CoolantEv3Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 3.
        /// </summary>
        public bool CoolantEv3Present
        {
            get
            {
                return _CoolantEv3Present;
            }
            set
            {
                _CoolantEv3Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv4;

        /// <summary>
        /// Etat de l'électrovanne de coolant 4.
        /// </summary>
        public SingleValueData<bool> CoolantEv4
        {
            // Null on versions below 320; check CoolantEv4Present before reading Value.
            get
            {
                return _CoolantEv4;
            }
            set
            {
                _CoolantEv4 = value;
            }
        }

        bool _CoolantEv4Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 4.
        /// </summary>
        public bool CoolantEv4Present
        {
            get
            {
                return _CoolantEv4Present;
            }
            set
            {
                _CoolantEv4Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv5;

        /// <summary>
        /// Etat de l'électrovanne de coolant 5.
        /// </summary>
        public SingleValueData<bool> CoolantEv5
        {
            // Null on versions below 319; check CoolantEv5Present before reading Value.
            get
            {
                return _CoolantEv5;
            }
            set
            {
                _CoolantEv5 = value;
            }
        }

        bool _CoolantEv5Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 5.
        /// </summary>
        public bool CoolantEv5Present
        {
            get
            {
                return _CoolantEv5Present;
            }
            set
            {
                _CoolantEv5Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv6;

        /// <summary>
        /// Etat de l'électrovanne de coolant 6.
        /// </summary>
        public SingleValueData<bool> CoolantEv6
        {
            // Null on versions below 320; check CoolantEv6Present before reading Value.
            get
            {
                return _CoolantEv6;
            }
            set
            {
                _CoolantEv6 = value;
            }
        }

        bool _CoolantEv6Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 6.
        /// </summary>
        public bool CoolantEv6Present
        {
            get
            {
                return _CoolantEv6Present;
            }
            set
            {
                _CoolantEv6Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv7;

        /// <summary>
        /// Etat de l'électrovanne de coolant 7.
        /// </summary>
        public SingleValueData<bool> CoolantEv7
        {
            // Null on versions below 319; check CoolantEv7Present before reading Value.
            get
            {
                return _CoolantEv7;
            }
            set
            {
                _CoolantEv7 = value;
            }
        }

        bool _CoolantEv7Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne de coolant 7.
        /// </summary>
        public bool CoolantEv7Present
        {
            get
            {
                return _CoolantEv7Present;
            }
            set
            {
                _CoolantEv7Present = value;
            }
        }

        SingleValueData<bool> _CoolantEv8;

        /// <summary>
        /// Etat de l'électrovanne du coolant 8.
        /// </summary>
        public SingleValueData<bool> CoolantEv8
        {
            // Null on versions below 320; check CoolantEv8Present before reading Value.
            get
            {
                return _CoolantEv8;
            }
            set
            {
                _CoolantEv8 = value;
            }
        }

        bool _CoolantEv8Present;

        /// <summary>
        /// Permet de savoir si la machine transmet un état de l'électrovanne du coolant 8.
        /// </summary>
        public bool CoolantEv8Present
        {
            get
            {
                return _CoolantEv8Present;
            }
            set
            {
                _CoolantEv8Present = value;
            }
        }

        SingleValueData<bool> _CoolantPreheatBypass;

        /// <summary>
        /// Intervention sur le pré-chauffage du coolant.
        /// </summary>
        public SingleValueData<bool> CoolantPreheatBypass
        {
            get
            {
                return _CoolantPreheatBypass;
            }
            set
            {
                _CoolantPreheatBypass = value;
            }
        }

        bool _CoolantPreheatPresent;

        /// <summary>
        /// Permet de savoir si la machine possède un module de pré-chauffage du coolant.
        /// </summary>
        public bool CoolantPreheatPresent
        {
            get
            {
                return _CoolantPreheatPresent;
            }
            set
            {
                _CoolantPreheatPresent = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler first keeps a subscriber removed on another thread from causing
            // a null call between the check and the invoke.
            var __PropertyChanged = PropertyChanged;
            if (__PropertyChanged != null)
                __PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
