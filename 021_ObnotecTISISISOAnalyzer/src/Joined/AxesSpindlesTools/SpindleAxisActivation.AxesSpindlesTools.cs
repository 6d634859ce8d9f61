using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    /// <summary>Spindle-axis activation of the PTO language, under the names it is written against.</summary>
    public partial class ActivationModeSpindleAxisPto
    {
        /// <summary>Messages of the PTO interpreter (resources, not part of the source).</summary>
        private static class GeneralMessages
        {
            internal static string TISIS_Interpreter_PTO2 { get { throw Hidden("TISIS_Interpreter_PTO2"); } }
            internal static string TISIS_Interpreter_PTO8 { get { throw Hidden("TISIS_Interpreter_PTO8"); } }
            internal static string TISIS_Interpreter_PTO9 { get { throw Hidden("TISIS_Interpreter_PTO9"); } }
            internal static string SpindleNotFoundInChannel { get { throw Hidden("SpindleNotFoundInChannel"); } }
            internal static string TISIS_Interpreter_SpindleNotFoundInChannel2 { get { throw Hidden("TISIS_Interpreter_SpindleNotFoundInChannel2"); } }
            internal static string TISIS_Interpreter_SppFunctionIsNotTerminated { get { throw Hidden("TISIS_Interpreter_SppFunctionIsNotTerminated"); } }

            private static NotSupportedException Hidden(string _Name)
            {
                return new NotSupportedException("Resource " + _Name + " is not available.");
            }
        }

        /// <summary>PLC constants of the PTO machines (packed values, not part of the source).</summary>
        private static class TISPLCMitter
        {
            internal static int STA_ZERO20 { get { throw Packed("STA_ZERO20"); } }
            internal static int STAZE20 { get { throw Packed("STAZE20"); } }
            internal static double RPM20 { get { throw Packed("RPM20"); } }
            internal static int SPN_FOR_SPP20 { get { throw Packed("SPN_FOR_SPP20"); } }

            private static NotSupportedException Packed(string _Name)
            {
                return new NotSupportedException("Packed value TISPLCMitter." + _Name + " is not available.");
            }
        }
    }

    /// <summary>Names the spindle-axis activation uses for members of the shared data types.</summary>
    internal static class SpindleAxisActivationNames
    {
        extension(EnumSpindleState)
        {
            /// <summary>Oriented spindle state 40 of the PTO machines (packed value, not in the enumeration).</summary>
            internal static EnumRotaryAxisState OR40 { get { throw new NotSupportedException("Packed value EnumSpindleState.OR40 is not available."); } }

            /// <summary>Oriented spindle state 80 of the PTO machines (packed value, not in the enumeration).</summary>
            internal static EnumRotaryAxisState OR80 { get { throw new NotSupportedException("Packed value EnumSpindleState.OR80 is not available."); } }
        }

        extension(EnumRotaryAxisState)
        {
            /// <summary>Default state: no rotary axis mode (<see cref="EnumRotaryAxisState.None"/>).</summary>
            internal static EnumRotaryAxisState Default { get { return EnumRotaryAxisState.None; } }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>No register was found (the register is null).</summary>
            internal bool IsEmpty { get { return _Register == null; } }

            /// <summary>Speed of the spindle in rpm (<see cref="SpindleRegister.Value"/>).</summary>
            internal double Rpm { get { return _Register.Value; } }

            /// <summary>Rotary-axis state of the spindle (<see cref="SpindleRegister.State"/>).</summary>
            internal EnumRotaryAxisState WorkingState
            {
                get { return _Register.State; }
                set { _Register.State = value; }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Identifier of the axis: its machine name (<see cref="MachineElementBase.Name"/>).</summary>
            internal string Id { get { return _Axis.Name; } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class SpindleRegister
    {
        /// <summary>Working diameter of the spindle in axis mode.</summary>
        public double WorkingDiameter { get; set; }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>The axis of the given machine name is a usable axis of the channel (<see cref="GetAxisByMachineName"/>).</summary>
        public bool IsAxisActive(string _MachineName)
        {
            return this.GetAxisByMachineName(_MachineName) != null;
        }
    }

    public partial class InterpretationDataGeneral
    {
        /// <summary>Counter of the spindle objects the spindle actions are numbered with.</summary>
        public int SpindleObjects { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException
    {
        /// <summary>Error located at a code element.</summary>
        public InterpreterException(string _Message, CodeElement _CodeElement, object[] _Values)
            : this(_Message, _Values)
        {
            this.CodeElement = _CodeElement;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    public partial class StopSpindle
    {
        /// <summary>Name of the spindle to stop (<see cref="SpindleSpeedFunctionBase.SpindleName"/>).</summary>
        public string AxsName
        {
            get { return this.SpindleName; }
            set { this.SpindleName = value; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class AxisRegister
    {
        /// <summary>Rotating speed of the axis.</summary>
        public double RotatingSpeed { get; set; }

        /// <summary>Highest feed rate of the axis.</summary>
        public double MaxFeedRate { get; set; }
    }
}
