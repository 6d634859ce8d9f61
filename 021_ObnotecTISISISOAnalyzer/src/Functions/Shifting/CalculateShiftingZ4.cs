/*
 * Computes a Z-axis amount from the XYZ-plane spindle's axis register and three read values,
 * stores it in a variable, then runs an OriginShiftingG56 step and merges its action blocks into
 * this function's single result. If the axis or its register is not found, only the before and
 * after interpreter information is returned.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    [Function(HelpIdent = "G916")]
    public class CalculateShiftingZ4 : SimpleFunction
    {
        public CalculateShiftingZ4()
        {
        }

        #region IInterpretableFunction
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> lResults = InterpreterResult.CreateList();

            InterpreterResult lInterpreterResult = InterpreterResult.Create();
            lInterpreterResult.AddFunctionActive(this);
            lInterpreterResult.InterpreterInformation(_InterpretationData.InterpreterInformation());
            // The spindle is looked up by its geometric number. Its first axis whose geometric
            // axis equals an embedded constant is taken; when none matches, FirstOrDefault gives a
            // default pair whose Value is null.
            int lXYZVirtualSpindle = _InterpretationData.CurrentChannelData.Values.XYZPlaneSpindleGeometric;
            Axis lZAxis = _InterpretationData.CurrentChannelData.Values.SpindleByGeometricNumber(lXYZVirtualSpindle).MachineAxisLookup
                .FirstOrDefault(e => (int)e.Value.GeometricAxis == EmbeddedDataReader.ReadInt32(274076)).Value;

            if (lZAxis is not null)
            {
                // The register comes from the Z axis's own channel, which need not be the active
                // one. A missing entry yields null.
                AxisRegister lZAxisRegister = _InterpretationData.Channels[lZAxis.ChannelNumber].InterpretationAxes.FirstOrDefault(e => e.Key == lZAxis).Value;

                if (lZAxisRegister is not null)
                {
                    // Amount = register total − (first read − second read + third read). For
                    // example, a total of 100 with reads of 10, 4 and 2 gives 100 − 8 = 92.
                    double lAmount = (lZAxisRegister.AxisValue.AmountTotal() -
                                        (_InterpretationData.ReadValue(EmbeddedDataReader.ReadInt32(117256), EmbeddedDataReader.ReadDouble(117260), EmbeddedDataReader.ReadInt32(117268) != 0, EmbeddedDataReader.ReadInt32(117272) != 0) -
                                         _InterpretationData.ReadValue(EmbeddedDataReader.ReadInt32(117276), EmbeddedDataReader.ReadDouble(117280), EmbeddedDataReader.ReadInt32(117288) != 0, EmbeddedDataReader.ReadInt32(117292) != 0) +
                                         _InterpretationData.ReadValue(EmbeddedDataReader.ReadInt32(117296), EmbeddedDataReader.ReadDouble(117300), EmbeddedDataReader.ReadInt32(117308) != 0, EmbeddedDataReader.ReadInt32(117312) != 0)));

                    // The variable is set before the G56 step runs, so that step sees data that
                    // already holds the amount.
                    _InterpretationData.SetVariable(new VariableValue(EmbeddedDataReader.ReadInt32(117316), EmbeddedDataReader.ReadInt32(117320), lAmount), EmbeddedDataReader.ReadInt32(117324) != 0);
                    OriginShiftingG56 lOriginShiftingVariable = new OriginShiftingG56();
                    lOriginShiftingVariable.SetParentFunction(this.ToFunctionSource());

                    // Only the G56 action blocks are copied. Its exceptions and information are
                    // not carried into this result.
                    foreach (ActionBlock lAction in lOriginShiftingVariable.Interprete(_InterpretationData).SelectMany(f => f.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lAction);
                    }
                }
            }

            lInterpreterResult.InterpreterInformationAfter(_InterpretationData.InterpreterInformation());
            lResults.Add(lInterpreterResult);

            return lResults;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own fresh instance, initialized from that element.
            CalculateShiftingZ4 lNewFunction = new CalculateShiftingZ4();
            lNewFunction.InitializeToken(_FunctionCodeElement);

            return lNewFunction;
        }
        #endregion IInterpretableFunction
    }
}
