// Members no caller or sibling explains: Engine.SpindleSpeedTypeAFixation, Engine.SpindleSpeedTypeBFixation,
// LanguageConstantsI.IToolTransferTool2Number, LanguageConstantsI.IToolTransferMagazine2, LanguageConstants_ShiftedZ,
// RegisterVariables.TryGet for VariableCharacteristics.Character (see also G920_AxesUsingNames.TryGetUnderSpindleAxis,
// AxisRegister.SetValue(int, double), G103_MaximumLookAhead.RegisterSpindleAxisActualValuePositionChanging).
//
// Members the G920 machine families (G920_AxesUsing.cs) call on their base: the register of a named axis, the tool
// of a number and magazine, the message shown for a combination that does not fit, the current spindle, the
// registers read as variables, the gang axis names and the position set while shifting for the counter spindle.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G920_AxesUsingBase
    {
        /// <summary>Registers of the machine's axes.</summary>
        protected static class Manager
        {
            /// <summary>Register of the axis of that name; null when no channel has it (<see cref="MacroFunctionBase.AxisInfo"/>).</summary>
            internal static AxisRegister LookInRegisters(G920_AxesUsingBase _Function, string _AxisName)
            {
                return _Function.AxisInfo(_AxisName);
            }
        }

        /// <summary>Machine settings and tools.</summary>
        protected static class Engine
        {
            /// <summary>Fixation of the type A spindle speed (0 reads the main spindle from "SGA"); not determined.</summary>
            internal static int SpindleSpeedTypeAFixation
            {
                get { throw new NotSupportedException("SpindleSpeedTypeAFixation: target not determined"); }
            }

            /// <summary>Fixation of the type B spindle speed (0 reads the spindle from "SGB"); not determined.</summary>
            internal static int SpindleSpeedTypeBFixation
            {
                get { throw new NotSupportedException("SpindleSpeedTypeBFixation: target not determined"); }
            }

            /// <summary>Tool of the number and magazine; null when the tool table has none (<see cref="MacroFunctionBase.ToolInfo"/>).</summary>
            internal static ToolInformation GetToolInformation(G920_AxesUsingBase _Function, int _ToolNumber, int _Magazine)
            {
                return _Function.ToolInfo(_ToolNumber, _Magazine);
            }
        }

        /// <summary>Numbers of the machine language.</summary>
        protected static class LanguageConstantsI
        {
            /// <summary>Number of the second transfer (gripping) tool; the language's value is not given.</summary>
            internal static int IToolTransferTool2Number
            {
                get { throw new NotSupportedException("IToolTransferTool2Number: target not determined"); }
            }

            /// <summary>Magazine of the second transfer (gripping) tool; the language's value is not given.</summary>
            internal static int IToolTransferMagazine2
            {
                get { throw new NotSupportedException("IToolTransferMagazine2: target not determined"); }
            }
        }

        /// <summary>Gang axis whose tool length is taken along X (tool geometry key "X").</summary>
        protected const string LanguageConstants_XAxis = "X";

        /// <summary>Gang axis whose tool length is taken along Y (tool geometry key "Y").</summary>
        protected const string LanguageConstants_YAxis = "Y";

        /// <summary>Gang axis of the shifted Z; the language's name for it is not given.</summary>
        protected static string LanguageConstants_ShiftedZ
        {
            get { throw new NotSupportedException("LanguageConstants_ShiftedZ: target not determined"); }
        }

        /// <summary>Number of the spindle the current channel works with (<see cref="InterpretationDataChannel.CurrentSpindle"/>); 0 when none.</summary>
        protected int m_CurrentSpindle
        {
            get
            {
                Spindle l_Spindle = this.InterpretationDataGeneral.InterpretionDataChannels[m_CurrentChannel].CurrentSpindle;
                return l_Spindle != null ? l_Spindle.Number : 0;
            }
        }

        /// <summary>Shows the message without stopping the interpretation (<see cref="MacroFunctionBase.SetWarning"/>).</summary>
        protected void SetMessageToShow(string _LocalizationText)
        {
            SetWarning(_LocalizationText);
        }

        /// <summary>Sets the position of the given axes through an origin shift, as the X and Y parameters of G920 do (<see cref="MacroFunctionBase.G52"/>).</summary>
        protected void SetActualPosition(double? X, double? Y, double? Z, double? C)
        {
            G52(X, Y, Z, C);
        }

        /// <summary>Length of the tool along the axis (its total geometry, as <see cref="Singletons.SingletonHolder15"/>.CalculateToolLength reads it).</summary>
        protected static double GetToolLOfOnConterspindle(MacroFunctionBase _Function, ToolInformation _Tool, string _AxisName)
        {
            return _Function.TotalToolGeometry(_Tool, _AxisName);
        }

        /// <summary>The registers of the machine read as variables.</summary>
        protected RegisterVariables List
        {
            get { return new RegisterVariables(this); }
        }

        /// <summary>What is read of a register as a variable.</summary>
        protected enum VariableCharacteristics
        {
            Character,
            CurrentSpindle
        }

        /// <summary>The registers of the machine, by axis name, read as variables named after the axis.</summary>
        protected class RegisterVariables
        {
            private readonly G920_AxesUsingBase m_Function;

            internal RegisterVariables(G920_AxesUsingBase _Function)
            {
                this.m_Function = _Function;
            }

            /// <summary>The registers of this function's interpretation.</summary>
            internal RegisterVariables ThisList
            {
                get { return this; }
            }

            /// <summary>
            /// The characteristic of the register of that name as a variable named after it; null when no channel has
            /// the axis. The current spindle is the number of the spindle of the register's axis.
            /// </summary>
            internal VariableValue TryGet(string _Name, VariableCharacteristics _Characteristic)
            {
                AxisRegister l_Register = Manager.LookInRegisters(m_Function, _Name);

                if (l_Register == null)
                    return null;

                if (_Characteristic == VariableCharacteristics.CurrentSpindle)
                    return new VariableValue(_Name, (int)l_Register.CurrentSpindle);

                throw new NotSupportedException("TryGet(" + _Characteristic + "): target not determined");
            }
        }
    }
}
