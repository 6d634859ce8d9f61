// The settings the document analyzers and the generator read.
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class GeneralSettings
    {
        bool _IsCamMachiningIncluded;
        bool _MachineHarmonizedWithConstantSpeedSetting;
        bool _UseGeneratorTolerance;
        double _GeneratorTolerance;
        int _MaxToolsAxisNumber;

        /// <summary>The time after which a calculation is stopped (the declared <see cref="FirstTimeStopCalculation"/>).</summary>
        [XmlIgnore]
        public double VirtualStopTime
        {
            get { return FirstTimeStopCalculation; }
            set { FirstTimeStopCalculation = value; }
        }

        /// <summary>True when the CAM machinings are included when a program is simulated.</summary>
        public bool IsCamMachiningIncluded
        {
            get { return _IsCamMachiningIncluded; }
            set
            {
                bool dummy = _IsCamMachiningIncluded;
                _IsCamMachiningIncluded = value;
                OnNotify("GeneralSettingsIsCamMachiningIncludedNotify", dummy);
            }
        }

        /// <summary>True when the machine is harmonized with the constant cutting speed setting.</summary>
        public bool MachineHarmonizedWithConstantSpeedSetting
        {
            get { return _MachineHarmonizedWithConstantSpeedSetting; }
            set
            {
                bool dummy = _MachineHarmonizedWithConstantSpeedSetting;
                _MachineHarmonizedWithConstantSpeedSetting = value;
                OnNotify("GeneralSettingsMachineHarmonizedWithConstantSpeedSettingNotify", dummy);
            }
        }

        /// <summary>True when the generator is given <see cref="GeneratorTolerance"/>; else it gets 0.</summary>
        public bool UseGeneratorTolerance
        {
            get { return _UseGeneratorTolerance; }
            set
            {
                bool dummy = _UseGeneratorTolerance;
                _UseGeneratorTolerance = value;
                OnNotify("GeneralSettingsUseGeneratorToleranceNotify", dummy);
            }
        }

        /// <summary>Tolerance the generator is given (in mm).</summary>
        public double GeneratorTolerance
        {
            get { return _GeneratorTolerance; }
            set
            {
                double dummy = _GeneratorTolerance;
                _GeneratorTolerance = value;
                OnNotify("GeneralSettingsGeneratorToleranceNotify", dummy);
            }
        }

        /// <summary>Highest number of tool axes the machine definition accepts.</summary>
        public int MaxToolsAxisNumber
        {
            get { return _MaxToolsAxisNumber; }
            set
            {
                int dummy = _MaxToolsAxisNumber;
                _MaxToolsAxisNumber = value;
                OnNotify("GeneralSettingsMaxToolsAxisNumberNotify", dummy);
            }
        }
    }
}
