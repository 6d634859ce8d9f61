/*
 * Interprets one block by reading numeric values from the interpretation data and deriving a back
 * shift, a position shift, a total shift and a tool changer shift from them. Each result is
 * written back as a variable, partly before and partly after an OriginShiftingG54 interpretation
 * runs on the same data object. Variable identifiers, defaults and flags come from
 * EmbeddedDataReader offsets, mostly through GetVariableValue. The machine action blocks produced
 * by the G54 step are copied into the single returned result, which also records the variables at
 * the current stack level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// G900 - Start skip of the offsets of cut 2
    /// </summary>
    [Function(HelpIdent="G900")]
    public class ProgramInitialisationCuttingC2 : SimpleFunction
    {
        #region Private fields
        /// <summary>
        /// Starts at zero, and neither the constructor nor CreateInstance assigns it, so until a
        /// caller sets InversingFactor every shift multiplied by it is stored as zero.
        /// </summary>
        private int inversingFactor;
        #endregion

        public ProgramInitialisationCuttingC2()
        {
            // The ident comes from embedded data, so every instance, including those built by
            // CreateInstance, gets the same ident.
            SetValue(IdentProperty, EmbeddedDataReader.ReadInt32(105712));
        }

        #region Interpretation
        /// <summary>
        /// Interpretes this instance.
        /// </summary>
        /// <param name="_InterpretationData">The _ interpretation data.</param>
        /// <returns></returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Initialisation
            var result = new InterpreterResult();
            result.SetValue(InterpreterResult.IdentProperty, this);
            result.SetValue(InterpreterResult.StacklevelProperty, _InterpretationData.StackLevel);

            // feedrateFactor chooses the later branches by exact double equality, so it must match
            // the embedded constants exactly; a nearby value is treated as different.
            var feedrateFactor = _InterpretationData.GetNumberValue(StringResources.ReadString(18518), EmbeddedDataReader.ReadDouble(105056));

            // The cast truncates toward zero: 3.9 becomes 3 and -3.9 becomes -3, which matters
            // because the tool table key is built from offsetsCutI times a factor plus
            // offsetsCutC.
            var offsetsCutI = (int)GetVariableValue(_InterpretationData, 105064);
            var offsetsCutC = (int)GetVariableValue(_InterpretationData, 105084);
            var toolDiameterC2 = _InterpretationData.GetNumberValue(StringResources.ReadString(18831), EmbeddedDataReader.ReadDouble(105104));

            // search tool dimension shift of current tool
            double backShift = 0;
            IDictionary<int, ToolInformation> toolInposition = _InterpretationData.ToolTable.Get();
            if (toolInposition.ContainsKey(offsetsCutI * EmbeddedDataReader.ReadInt32(105112) + offsetsCutC)) // current tool empty ?
            {
                IDictionary<string, GeometryValues> geometryValues = toolInposition[offsetsCutI * EmbeddedDataReader.ReadInt32(105116) + offsetsCutC].GeometryValues;
                if (_InterpretationData.Machine.GetChannel(_InterpretationData.ChannelNumber).GetAxis((EnumAxisDirection)EmbeddedDataReader.ReadInt32(105120)) != null)
                {
                    string yKey = _InterpretationData.GetAxisInformation(_InterpretationData.ChannelNumber, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(105124)).Axis.Name;
                    if (geometryValues.ContainsKey(yKey))
                    {
                        double yDimension = geometryValues[yKey].Value;
                    }
                }
                else // no such axis, try the axis of the kinematic with the expected direction
                {
                    // FirstOrDefault yields null when the kinematic has no axis with the wanted
                    // direction, and no register is looked up then.
                    Axis oppositeAxis = _InterpretationData.ToolTable.Machine.GetKinematic(EmbeddedDataReader.ReadInt32(105128)).Axes.FirstOrDefault(kvp => (int)kvp.Value.Direction == EmbeddedDataReader.ReadInt32(273988)).Value;
                    AxisRegister register = oppositeAxis != null ? _InterpretationData.GetAxisInformation(oppositeAxis.Channel, oppositeAxis.Name) : null;

                    if (register != null)
                    {
                        string yKeyOpposite = register.Axis.Name;
                        if (geometryValues.ContainsKey(yKeyOpposite))
                        {
                            double yDimension = geometryValues[yKeyOpposite].Value;
                        }
                    }
                }
            }

            var MSTLPit = _InterpretationData.GetNumberValue(StringResources.ReadString(18856), EmbeddedDataReader.ReadDouble(105132));
            // A pitch whose magnitude is above the threshold replaces the stored back shift with
            // the negated product of embedded constants, |MSTLPit| and toolDiameterC2. Otherwise
            // the back shift is read from a variable.
            if (Math.Abs(MSTLPit) > EmbeddedDataReader.ReadDouble(105140))
            {
                backShift = -(EmbeddedDataReader.ReadDouble(105148) * Math.Abs(MSTLPit * EmbeddedDataReader.ReadDouble(105156) / EmbeddedDataReader.ReadDouble(105164)) * toolDiameterC2);
            }
            else
            {
                backShift = GetVariableValue(_InterpretationData, 105172);
            }

            var lengthShift = Math.Abs(GetVariableValue(_InterpretationData, 105192));
            // The length shift is only added when its magnitude exceeds the threshold, and it is
            // added as a non-negative value because of the Math.Abs above.
            if (lengthShift > EmbeddedDataReader.ReadDouble(105212))
            {
                backShift += lengthShift;
            }

            // set variable of the back shift
            {
                var element = new VariableValue(EmbeddedDataReader.ReadInt32(105220), backShift);
                // The second argument is an embedded flag turned into a bool by comparing it with
                // zero; the same pattern applies to every SetVariableValue call below.
                _InterpretationData.SetVariableValue(element, EmbeddedDataReader.ReadInt32(105224) != 0);
            }

            // positionShift is the first variable minus the second and third variables.
            var positionShift = GetVariableValue(_InterpretationData, 105228) - GetVariableValue(_InterpretationData, 105248) - GetVariableValue(_InterpretationData, 105268);
            {
                var element = new VariableValue(EmbeddedDataReader.ReadInt32(105288), positionShift);
                // When feedrateFactor equals either constant, the element is replaced entirely by
                // another variable id and a constant value, so positionShift is not stored at all.
                if (feedrateFactor == EmbeddedDataReader.ReadDouble(105292) || feedrateFactor == EmbeddedDataReader.ReadDouble(105300))
                {
                    element = new VariableValue(EmbeddedDataReader.ReadInt32(105308), EmbeddedDataReader.ReadDouble(105312));
                }
                _InterpretationData.SetVariableValue(element, EmbeddedDataReader.ReadInt32(105320) != 0);
            }

            var cutterPosition = GetVariableValue(_InterpretationData, 105324);
            double totalShift;
            if (feedrateFactor != EmbeddedDataReader.ReadDouble(105344))
            {
                totalShift = cutterPosition * InversingFactor
                    + GetVariableValue(_InterpretationData, 105352)
                    + GetVariableValue(_InterpretationData, 105372)
                    + GetVariableValue(_InterpretationData, 105392)
                    + GetVariableValue(_InterpretationData, 105412)
                    + Math.Abs(GetVariableValue(_InterpretationData, 105432));
            }
            else
            {
                // Worked example: a first variable of -5, a second of 7 and a named number of 4
                // give 5 - |7 - 4| = 2. The difference is stored as its own variable and then
                // added into totalShift.
                var difference = Math.Abs(GetVariableValue(_InterpretationData, 105452))
                    - Math.Abs(GetVariableValue(_InterpretationData, 105472) - _InterpretationData.GetNumberValue(StringResources.ReadString(18881), EmbeddedDataReader.ReadDouble(105492)));
                {
                    var element = new VariableValue(EmbeddedDataReader.ReadInt32(105500), difference);
                    _InterpretationData.SetVariableValue(element, EmbeddedDataReader.ReadInt32(105504) != 0);
                }

                // In this branch, named numbers read through StringResources keys are summed
                // together with variables, and the last variable counts only by its magnitude.
                totalShift = GetVariableValue(_InterpretationData, 105508) * InversingFactor
                    + _InterpretationData.GetNumberValue(StringResources.ReadString(18918), EmbeddedDataReader.ReadDouble(105528))
                    + _InterpretationData.GetNumberValue(StringResources.ReadString(18831), EmbeddedDataReader.ReadDouble(105536))
                    + _InterpretationData.GetNumberValue(StringResources.ReadString(18939), EmbeddedDataReader.ReadDouble(105544))
                    + _InterpretationData.GetNumberValue(StringResources.ReadString(12141), EmbeddedDataReader.ReadDouble(105552))
                    + GetVariableValue(_InterpretationData, 105560)
                    + GetVariableValue(_InterpretationData, 105580)
                    + Math.Abs(GetVariableValue(_InterpretationData, 105600));
                // A difference at or above the threshold is scaled by an embedded factor before it
                // is added; a smaller one is added unchanged.
                if (difference >= EmbeddedDataReader.ReadDouble(105620))
                {
                    totalShift += difference * EmbeddedDataReader.ReadDouble(105628);
                }
                else
                {
                    totalShift += difference;
                }
            }

            {
                // totalShift is multiplied by InversingFactor again here, so in the first branch
                // the cutterPosition term carries the factor twice. With a factor of -1, that term
                // ends up positive while all other terms are negated. A factor of 1 leaves
                // everything unchanged, and a factor of 0 stores zero.
                var element = new VariableValue(EmbeddedDataReader.ReadInt32(105636), totalShift * InversingFactor);
                _InterpretationData.SetVariableValue(element, EmbeddedDataReader.ReadInt32(105640) != 0);
            }

            // activate new OFFSET G54
            var shift = new OriginShiftingG54();
            shift.SetValue(NameProperty, this.Name); // for debugging purposes
            // The G54 interpretation gets the same data object after the back, position and total
            // shifts have been written, so they are already in place when it runs.
            foreach (var res in shift.Interprete(_InterpretationData))
            {
                // Every action block of every G54 result is appended, in order, to this function's
                // own result.
                foreach (var a in res.GetValue<IEnumerable<ActionBlock>>(InterpreterResult.MachineActionsProperty))
                    result.GetValue<IList<ActionBlock>>(InterpreterResult.MachineActionsProperty).Add(a);
            }

            // This shift is written only after the G54 step, so that step runs before this value
            // is stored. It is the first variable minus the second plus the third, scaled by
            // InversingFactor when stored.
            var toolChangerShift = GetVariableValue(_InterpretationData, 105644) - GetVariableValue(_InterpretationData, 105664) + GetVariableValue(_InterpretationData, 105684);
            {
                var element = new VariableValue(EmbeddedDataReader.ReadInt32(105704), toolChangerShift * InversingFactor);
                _InterpretationData.SetVariableValue(element, EmbeddedDataReader.ReadInt32(105708) != 0);
            }

            // set actual varaibles values into result
            result.SetActualVariables(_InterpretationData.StackLevel);

            // The interpretation always yields exactly one result.
            var results = new List<InterpreterResult>();
            results.Add(result);
            return results;
        }

        /// <summary>
        /// Reads the value of the variable described at the given index.
        /// </summary>
        /// <param name="_InterpretationData">The interpretation data.</param>
        /// <param name="_Index">Index of the variable description.</param>
        /// <returns>The value of the variable.</returns>
        private static double GetVariableValue(InterpretationDataGeneral _InterpretationData, int _Index)
        {
            // Each variable description is a 20-byte embedded record: an int at the index, a
            // double at +4, and two ints at +12 and +16 that become bools when non-zero. That is
            // why the indices used above step by 20, for example 105064 and 105084. All four
            // values are passed on to GetNumberValue.
            return _InterpretationData.GetNumberValue(EmbeddedDataReader.ReadInt32(_Index), EmbeddedDataReader.ReadDouble(_Index + 4), EmbeddedDataReader.ReadInt32(_Index + 12) != 0, EmbeddedDataReader.ReadInt32(_Index + 16) != 0);
        }
        #endregion

        #region Miscellaneous methods
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="_FunctionCodeElement">The function code element.</param>
        /// <returns>The created instance.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new ProgramInitialisationCuttingC2();
            // Only the code element is set on the new instance; InversingFactor is not copied and
            // stays at zero.
            result.functionCodeElement = _FunctionCodeElement;
            return result;
        }
        #endregion

        #region Properties implementation

        /// <summary>
        /// Inversing factor
        /// </summary>
        public int InversingFactor
        {
            get
            {
                return this.inversingFactor;
            }
            set
            {
                this.inversingFactor = value;
            }
        }
        #endregion
    }
}
