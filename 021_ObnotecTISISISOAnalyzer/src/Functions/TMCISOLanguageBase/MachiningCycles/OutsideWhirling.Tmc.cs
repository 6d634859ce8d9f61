using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>
    /// Names OutsideWhirling.cs reads that it does not declare: the radial axis directions and tool modes
    /// (packed values, not part of the source) and the helpers that read the axis and the spindle axis state.
    /// </summary>
    public partial class OutsideWhirling
    {
        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Packed value " + _Name + " is not available.");
        }

        /// <summary>Directions of the radial axis the whirling cycle works with.</summary>
        internal static class EnumAxisDirection
        {
            internal static Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection POSITIVE { get { throw Hidden("EnumAxisDirection.POSITIVE"); } }
            internal static Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection NEGATIVE { get { throw Hidden("EnumAxisDirection.NEGATIVE"); } }
        }

        /// <summary>Tool spindle modes read from the spindle axis state.</summary>
        internal static class EnumToolMode
        {
            internal static int UNDEFINED { get { throw Hidden("EnumToolMode.UNDEFINED"); } }
            internal static int LEFT_ROTATION { get { throw Hidden("EnumToolMode.LEFT_ROTATION"); } }
            internal static int STOP_AXIS { get { throw Hidden("EnumToolMode.STOP_AXIS"); } }
        }

        /// <summary>Axis registers of a channel.</summary>
        internal static class AxisFunctions
        {
            /// <summary>Register of the channel's axis in the direction (<see cref="InterpretationDataGeneral.SearchAxisRegister(int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection)"/>).</summary>
            internal static AxisRegister GetAxis(InterpretationDataGeneral _InterpretationData, int _Channel, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection _Direction)
            {
                return _InterpretationData.SearchAxisRegister(_Channel, _Direction);
            }
        }

        /// <summary>Spindle axis state, kept in numbered variables.</summary>
        internal static class SpindleAxisInfoFunctions
        {
            /// <summary>Reads the numbered variable (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>).</summary>
            internal static double LeerInformacion(InterpretationDataGeneral _InterpretationData, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
            {
                return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
            }
        }
    }
}
