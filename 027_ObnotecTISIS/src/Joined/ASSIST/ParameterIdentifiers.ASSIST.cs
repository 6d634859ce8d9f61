// Stand-ins for the tables of parameter identifiers the assistants find their parameters with
// (p.Type == FunctionEnumTypeAssistant.X, a.Uid.Equals(ParametersUid.X), c.IDParameter == ParametersID.X).
// The identifiers are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant
{
    internal static class FunctionEnumTypeAssistant
    {
        internal static string PieceDiameter { get { throw new NotSupportedException("Parameter identifier FunctionEnumTypeAssistant.PieceDiameter is not available."); } }
        internal static string PieceType { get { throw new NotSupportedException("Parameter identifier FunctionEnumTypeAssistant.PieceType is not available."); } }
        internal static string PositionSpindleYac { get { throw new NotSupportedException("Parameter identifier FunctionEnumTypeAssistant.PositionSpindleYac is not available."); } }
        internal static string StepoverDirection { get { throw new NotSupportedException("Parameter identifier FunctionEnumTypeAssistant.StepoverDirection is not available."); } }
        internal static string StopSpindle { get { throw new NotSupportedException("Parameter identifier FunctionEnumTypeAssistant.StopSpindle is not available."); } }
        internal static string WithdrawingType { get { throw new NotSupportedException("Parameter identifier FunctionEnumTypeAssistant.WithdrawingType is not available."); } }
    }

    internal static class ParametersUid
    {
        internal static string TypeOfGuideBush { get { throw new NotSupportedException("Parameter identifier ParametersUid.TypeOfGuideBush is not available."); } }
        internal static string TypeOfMaterial { get { throw new NotSupportedException("Parameter identifier ParametersUid.TypeOfMaterial is not available."); } }
        internal static string TypeOfMaterial2 { get { throw new NotSupportedException("Parameter identifier ParametersUid.TypeOfMaterial2 is not available."); } }
        internal static string TypeOfMaterialGuideBush { get { throw new NotSupportedException("Parameter identifier ParametersUid.TypeOfMaterialGuideBush is not available."); } }
        internal static string YourInternalCollet { get { throw new NotSupportedException("Parameter identifier ParametersUid.YourInternalCollet is not available."); } }
    }

    internal static class ParametersID
    {
        internal static string FinalHoleType { get { throw new NotSupportedException("Parameter identifier ParametersID.FinalHoleType is not available."); } }
        internal static string InputOrOutput { get { throw new NotSupportedException("Parameter identifier ParametersID.InputOrOutput is not available."); } }
        internal static string ReadNumber { get { throw new NotSupportedException("Parameter identifier ParametersID.ReadNumber is not available."); } }
        internal static string ReturnedValue { get { throw new NotSupportedException("Parameter identifier ParametersID.ReturnedValue is not available."); } }
        internal static string ToolComment { get { throw new NotSupportedException("Parameter identifier ParametersID.ToolComment is not available."); } }
    }
}
