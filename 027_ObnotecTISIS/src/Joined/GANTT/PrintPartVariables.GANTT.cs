// The names under which the print helper's part variable sheet reads a part
// variable, its allowed values and the machine's turret orientation.
using System;
using System.Collections.Generic;
using System.Globalization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
    /// <summary>The value of a part variable as the sheet reads it.</summary>
    internal sealed class PartVariableValueStruct
    {
        public PartVariableValueStruct(double? _Value)
        {
            Value = _Value;
        }

        public double? Value { get; }
    }

    /// <summary>The identifier of an allowed value: the tool id it stands for (its value as a number).</summary>
    internal sealed class PartVariableAllowedValueId
    {
        public PartVariableAllowedValueId(PartVariableAllowedValue _Value)
        {
            double id;
            ToolId = _Value.Value != null && double.TryParse(_Value.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out id) ? id : null;
        }

        public double? ToolId { get; }
    }

    internal static class PrintPartVariableExtensions
    {
        extension(PartVariableValue _Variable)
        {
            /// <summary>The variable's place in the generated sequence (its number).</summary>
            internal int VarSeqGen
            {
                get { return _Variable.Number; }
            }

            internal PartVariableValueStruct ValueStruct
            {
                get { return new PartVariableValueStruct(_Variable.Value); }
            }

            /// <summary>The variable's place within its array (orders the variables of one sequence number).</summary>
            internal int VarArrayLenght
            {
                get { return _Variable.PartVariableSubIndex; }
            }

            internal EnumPartVariableType? GetPartVariableType()
            {
                return _Variable.PartVariableType;
            }
        }

        extension(PartVariableRulesBase _Rules)
        {
            /// <summary>The values allowed for variables of the type (the rules' list of that name).</summary>
            internal List<PartVariableAllowedValue> GetPartVariableAllowedValues(EnumPartVariableType? _Type)
            {
                return _Type == null ? null : _Rules.GetAllowedValues(_Type.Value.ToString());
            }
        }

        extension(PartVariableAllowedValue _Value)
        {
            internal PartVariableAllowedValueId PartVarId
            {
                get { return new PartVariableAllowedValueId(_Value); }
            }
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The machine of the document (<see cref="ProgramDocumentBase.Machine"/>).</summary>
            internal MachineBase MachineData
            {
                get { return _Document.Machine; }
            }
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>True when the machine of the programs has a Y axis (<see cref="Program.CurrentMachineAxes"/>).</summary>
            internal bool HasYAxis
            {
                get { return Program.CurrentMachineAxes?.Y != null; }
            }
        }

        extension(ISOTextEditor.Data.IsoAnalyzerResult _Result)
        {
            /// <summary>The analyzed steps of the result (<see cref="ISOTextEditor.Data.IsoAnalyzerResult.ISOSynchroSteps"/>).</summary>
            internal List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> SynchroSteps
            {
                get { return _Result.ISOSynchroSteps; }
            }
        }

        extension(MachineBase _Machine)
        {
            /// <summary>Orientation of the machine's turret: its source is not in the code.</summary>
            internal int TurretCircularOrientation
            {
                get { throw new NotSupportedException("The turret orientation of a machine is not available."); }
            }
        }
    }
}
