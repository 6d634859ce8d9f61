using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values of the constant surface speed command that its derived (Asia) commands use.</summary>
    public partial class ConstantSurfaceSpeedFunctionON
    {
        /// <summary>Spindle speed word of the command (S), when given.</summary>
        public int? Parameter { get; set; }

        /// <summary>Name of the spindle the command applies to.</summary>
        public string SpindleName { get; set; }

        /// <summary>Unit of the surface speed parameter, as its <see cref="FunctionParameterAttribute"/> declares it.</summary>
        protected EnumUnitType GetFunctionParameterUnit()
        {
            PropertyInfo l_Property = typeof(ConstantSurfaceSpeedFunctionON).GetProperty(nameof(SurfaceSpeed));
            FunctionParameterAttribute l_Attribute = l_Property != null ? l_Property.GetCustomAttribute<FunctionParameterAttribute>() : null;
            return l_Attribute != null ? l_Attribute.UnitType : EnumUnitType.None;
        }
    }

    /// <summary>Values of the constant surface speed cancel command that its derived (Asia) command uses.</summary>
    public partial class ConstantSurfaceSpeedFunctionOFF
    {
        /// <summary>Index of the spindle given with the command, when given.</summary>
        public int? SpindleIndex { get; set; }

        /// <summary>Key of the spindle the command applies to.</summary>
        public string SpindleKey { get; set; }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Values of the constant surface speed state that the mode functions keep.</summary>
    public partial class ConstantSurfaceSpeedParameter
    {
        /// <summary>Whether the speed applies to a turret tool.</summary>
        public bool IsTurret { get; set; }

        /// <summary>Whether the speed is set indirectly (rail setting).</summary>
        public bool IsIndirectRailSetting { get; set; }

        /// <summary>Name of the spindle the speed applies to (also the selection other channels are compared on).</summary>
        public string SpindleId { get; set; }

        /// <summary>Selection the speed applies to (<see cref="SpindleId"/>).</summary>
        public string Selected
        {
            get { return this.SpindleId; }
            set { this.SpindleId = value; }
        }

        /// <summary>Direction of the spindle (M03/M04).</summary>
        public EnumCircularDirectionG96 CircularDirection { get; set; }

        /// <summary>Number of the constant surface speed command that set the state.</summary>
        public int Index { get; set; }

        /// <summary>Axis the surface speed depends on (the X axis).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis SpindleDependency { get; set; }

        /// <summary>Sets <see cref="SpindleDependency"/>.</summary>
        public void SetXAxis(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
        {
            this.SpindleDependency = _Axis;
        }

        /// <summary>Whether the constant surface speed is engaged (<see cref="ConstantSurfaceSpeedMode"/>).</summary>
        public bool Engaged
        {
            get { return this.ConstantSurfaceSpeedMode; }
            set { this.ConstantSurfaceSpeedMode = value; }
        }

        /// <summary>Whether the constant surface speed is active.</summary>
        public bool Activate { get; set; }

        /// <summary>Whether the speed applies to the tools automatically.</summary>
        public bool AutomaticTools { get; set; }

        /// <summary>Direction of the spindle recorded with the speed (<see cref="CircularDirection"/>).</summary>
        public EnumCircularDirectionG96 SpindleRotation
        {
            get { return this.CircularDirection; }
            set { this.CircularDirection = value; }
        }

        /// <summary>The G96 function that engaged the speed.</summary>
        public object PreviousG96 { get; set; }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Machine acceleration values the stop-at-end-of-movement function reads.</summary>
    public partial class IsoAnalyzerConfig
    {
        /// <summary>Acceleration of the machine.</summary>
        public double Acceleration { get; set; }

        /// <summary>Maximum acceleration of the machine.</summary>
        public double MaximumAcceleration { get; set; }

        /// <summary>Whether axes given by name are looked up among the channel's axes by name.</summary>
        public bool SearchAxisByName { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Stand-in for the interpreter's message strings, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class InterpreterMessages
    {
        internal static string WarningThreadingCode
        {
            get { throw new System.NotSupportedException("Resource WarningThreadingCode is not available."); }
        }
    }
}
