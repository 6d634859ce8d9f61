// The settings the document analyzers and the generator read.
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class GeneralSettings
    {
        bool _IsCamMachiningIncludedDOC2;
        bool _MachineHarmonizedWithConstantSpeedSettingDOC2;
        bool _UseGeneratorToleranceDOC2;
        double _GeneratorToleranceDOC2;
        int _MaxToolsAxisNumberDOC2;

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
            get { return _IsCamMachiningIncludedDOC2; }
            set
            {
                bool dummy = _IsCamMachiningIncludedDOC2;
                _IsCamMachiningIncludedDOC2 = value;
                OnNotify("GeneralSettingsIsCamMachiningIncludedNotify", (object)dummy);
            }
        }

        /// <summary>True when the machine is harmonized with the constant cutting speed setting.</summary>
        public bool MachineHarmonizedWithConstantSpeedSetting
        {
            get { return _MachineHarmonizedWithConstantSpeedSettingDOC2; }
            set
            {
                bool dummy = _MachineHarmonizedWithConstantSpeedSettingDOC2;
                _MachineHarmonizedWithConstantSpeedSettingDOC2 = value;
                OnNotify("GeneralSettingsMachineHarmonizedWithConstantSpeedSettingNotify", (object)dummy);
            }
        }

        /// <summary>True when the generator is given <see cref="GeneratorTolerance"/>; else it gets 0.</summary>
        public bool UseGeneratorTolerance
        {
            get { return _UseGeneratorToleranceDOC2; }
            set
            {
                bool dummy = _UseGeneratorToleranceDOC2;
                _UseGeneratorToleranceDOC2 = value;
                OnNotify("GeneralSettingsUseGeneratorToleranceNotify", (object)dummy);
            }
        }

        /// <summary>Tolerance the generator is given (in mm).</summary>
        public double GeneratorTolerance
        {
            get { return _GeneratorToleranceDOC2; }
            set
            {
                double dummy = _GeneratorToleranceDOC2;
                _GeneratorToleranceDOC2 = value;
                OnNotify("GeneralSettingsGeneratorToleranceNotify", (object)dummy);
            }
        }

        /// <summary>Highest number of tool axes the machine definition accepts.</summary>
        public int MaxToolsAxisNumber
        {
            get { return _MaxToolsAxisNumberDOC2; }
            set
            {
                int dummy = _MaxToolsAxisNumberDOC2;
                _MaxToolsAxisNumberDOC2 = value;
                OnNotify("GeneralSettingsMaxToolsAxisNumberNotify", (object)dummy);
            }
        }
    }
}
