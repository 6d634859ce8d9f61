/*
 * Handles a call, with help identifier G920, that switches axes with a second channel: it checks
 * the call's axis parameters and computes an origin shift between channels. CreateInstance builds
 * a fresh object and passes it to InitializeInstance. TestSwitchingAxis then reads the parsed
 * parameters and adds an InterpreterException to the result's Exceptions list for each one it
 * rejects. The static CalculateShiftingValueChannel2 uses the Z parameter's value to choose which
 * axes to read, stores a computed shift in an interpretation variable, runs an OriginShiftingG56
 * block inside the given block and copies that block's action blocks into the result.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// G920-- Llamada de eje para conmutación sincronizada al segundo canal
    /// </summary>
    [Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(HelpIdent = "G920")]
    public partial class CallAxisForSwitchingSynchronizedChannel2 : AxisSwitchingSynchronizedBase
    {

        /// <summary>
       /// Constructor de la clase
       /// </summary>
        public CallAxisForSwitchingSynchronizedChannel2() : base() { }

        /// <summary>
        /// Crea una nueva instacia de la función
        /// </summary>
        /// <param name="_FunctionCodeElement">Elemento de código que representa la función</param>
        /// <returns>Nueva instancia de la función</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object is built on every call so that each parsed occurrence holds its own
            // parameter values, which InitializeInstance then fills from the code element.
            CallAxisForSwitchingSynchronizedChannel2 result = new CallAxisForSwitchingSynchronizedChannel2();
            InitializeInstance(result, _FunctionCodeElement);
            return result;
        }

        /// <summary>
        /// Comprueba los parámetros de la función y registra los errores encontrados
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretación</param>
        /// <param name="_Result">Resultado</param>
        protected override void TestSwitchingAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Any value set on AxisX2 is reported as an error. The message text comes from
            // resource 22948, with the axis label plus its value and the current channel as
            // arguments. Each check below is independent, so one call can add several errors in a
            // single pass.
            if (IsSetParameterValue(AxisX2))
            {
                List<object> errorParams = new List<object>();
                errorParams.Add(StringResources.ReadString(2879) + GetParameterValue(AxisX2));
                errorParams.Add(GetChannel(_InterpretationData));
                // Errors are appended to the list held by the result rather than thrown, so
                // checking carries on with the remaining parameters.
                List<InterpreterException> innerIEx = _Result.Exceptions;
                InterpreterException innerInterpreterException;
                innerInterpreterException = new InterpreterException(StringResources.ReadString(22948), errorParams.ToArray());
                innerInterpreterException.AddErrorLocation(AxisX2.GetErrorLocation());
                innerIEx.Add(innerInterpreterException);
            }
            // Same rejection as for AxisX2, with the label read from a different resource.
            if (IsSetParameterValue(AxisY2))
            {
                List<object> errorParams = new List<object>();
                errorParams.Add(StringResources.ReadString(2873) + GetParameterValue(AxisY2));
                errorParams.Add(GetChannel(_InterpretationData));
                List<InterpreterException> innerIEx = _Result.Exceptions;
                InterpreterException innerInterpreterException;
                innerInterpreterException = new InterpreterException(StringResources.ReadString(22948), errorParams.ToArray());
                innerInterpreterException.AddErrorLocation(AxisY2.GetErrorLocation());
                innerIEx.Add(innerInterpreterException);
            }
            // Same rejection for AxisU.
            if (IsSetParameterValue(AxisU))
            {
                List<object> errorParams = new List<object>();
                errorParams.Add(StringResources.ReadString(4852) + GetParameterValue(AxisU));
                errorParams.Add(GetChannel(_InterpretationData));
                List<InterpreterException> innerIEx = _Result.Exceptions;
                InterpreterException innerInterpreterException;
                innerInterpreterException = new InterpreterException(StringResources.ReadString(22948), errorParams.ToArray());
                innerInterpreterException.AddErrorLocation(AxisU.GetErrorLocation());
                innerIEx.Add(innerInterpreterException);
            }
            // Same rejection for AxisW.
            if (IsSetParameterValue(AxisW))
            {
                List<object> errorParams = new List<object>();
                errorParams.Add(StringResources.ReadString(4855) + GetParameterValue(AxisW));
                errorParams.Add(GetChannel(_InterpretationData));
                List<InterpreterException> innerIEx = _Result.Exceptions;
                InterpreterException innerInterpreterException;
                innerInterpreterException = new InterpreterException(StringResources.ReadString(22948), errorParams.ToArray());
                innerInterpreterException.AddErrorLocation(AxisW.GetErrorLocation());
                innerIEx.Add(innerInterpreterException);
            }
            // A channel value is rejected only when it is set and either equals one embedded value
            // or is above another embedded bound. Unlike the axis errors, this message carries no
            // channel argument.
            if (IsSetParameterValue(AxisChannel))
            {
                if (GetParameterValue(AxisChannel) == EmbeddedDataReader.ReadInt32(115132) || GetParameterValue(AxisChannel) > EmbeddedDataReader.ReadInt32(115136))
                {
                    List<object> errorParams = new List<object>();
                    errorParams.Add(StringResources.ReadString(3165) + GetParameterValue(AxisChannel));
                    List<InterpreterException> innerIEx = _Result.Exceptions;
                    InterpreterException innerInterpreterException;
                    innerInterpreterException = new InterpreterException(StringResources.ReadString(12915), errorParams.ToArray());
                    innerInterpreterException.AddErrorLocation(AxisChannel.GetErrorLocation());
                    innerIEx.Add(innerInterpreterException);
                }
            }
            // AxisChannel2 gets the same check as AxisChannel, with its own pair of embedded
            // limits and its own label.
            if (IsSetParameterValue(AxisChannel2))
            {
                if (GetParameterValue(AxisChannel2) == EmbeddedDataReader.ReadInt32(115140) || GetParameterValue(AxisChannel2) > EmbeddedDataReader.ReadInt32(115144))
                {
                    List<object> errorParams = new List<object>();
                    errorParams.Add(StringResources.ReadString(2876) + GetParameterValue(AxisChannel2));
                    List<InterpreterException> innerIEx = _Result.Exceptions;
                    InterpreterException innerInterpreterException;
                    innerInterpreterException = new InterpreterException(StringResources.ReadString(12915), errorParams.ToArray());
                    innerInterpreterException.AddErrorLocation(AxisChannel2.GetErrorLocation());
                    innerIEx.Add(innerInterpreterException);
                }
            }
        }

        /// <summary>
        /// Calcula los valores de desplazamiento del segundo eje
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretación</param>
        /// <param name="_Result">Resultado</param>
        /// <param name="_AxisZ">Valor para el eje Z</param>
        /// <param name="_Block">Bloque que lo contiene</param>
        public static void CalculateShiftingValueChannel2(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, FunctionParameter<int> _AxisZ, Block _Block)
        {
            // When Z is not set, nothing is computed, stored or executed.
            if (IsSetParameterValue(_AxisZ))
            {
                // The value of Z acts only as a selector. Only two embedded values lead to any
                // work, and any other value leaves the interpretation data and the result
                // unchanged.
                int numParameters = GetParameterValue(_AxisZ);
                Axis axisC2 = null;
                Axis axisC1 = null;

                if (numParameters == EmbeddedDataReader.ReadInt32(115148))
                {
                    // Takes the first axis of the matching type from a fixed channel. When no axis
                    // matches, FirstOrDefault returns a default pair whose Value is null, and the
                    // check below catches this.
                    axisC2 = GetAxesByChannel(_InterpretationData, EmbeddedDataReader.ReadInt32(115152)).FirstOrDefault(x => ((int)x.Value.AxisType == EmbeddedDataReader.ReadInt32(274028))).Value;
                    // The other axis comes from the channel currently being interpreted, and the
                    // lookup filters on a different axis type.
                    axisC1 = GetAxesByChannel(_InterpretationData, GetChannel(_InterpretationData)).FirstOrDefault(x => ((int)x.Value.AxisType == EmbeddedDataReader.ReadInt32(274032))).Value;
                    // If either axis is missing, this case does nothing at all, with no variable
                    // written, no block run and no error added.
                    if (axisC1 != null && axisC2 != null)
                    {
                        AxisRegister axisRegisterC1 = GetAxisRegister(_InterpretationData, GetUnityTypeOfAxis(axisC1));
                        AxisRegister axisRegisterC2 = GetAxisRegister(_InterpretationData, GetUnityTypeOfAxis(axisC2));
                        // The shift is the C2 register value minus the value read from the C1
                        // register. For example, 150.0 and 40.0 give a shift of 110.0.
                        double shiftingValue = GetDoubleVariableValue(axisRegisterC2) - GetDoubleVariableValue(GetDoubleVariableValue(axisRegisterC1));
                        // The shift is written to the variable identified by these embedded
                        // numbers before the OriginShiftingG56 block is executed below.
                        SetVariableValue(_InterpretationData, new VariableValue(EmbeddedDataReader.ReadInt32(115156), EmbeddedDataReader.ReadInt32(115160), shiftingValue), EmbeddedDataReader.ReadInt32(115164) != 0);
                        OriginShiftingG56 codeBlock = new OriginShiftingG56();

                        // The new block is bound to the block that contains this call before it is
                        // executed.
                        Functions.CodeBlock.SetTokenCodeBlock(codeBlock, _Block);

                        // The action lists of every executed function are flattened in order and
                        // added one by one, so the result receives them in execution order.
                        IEnumerable<ActionBlock> actionsList = CallToExecutedFunctions(codeBlock, _InterpretationData).SelectMany(x => x.GetActionsList());
                        foreach (ActionBlock actionBlock in actionsList)
                        {
                            _Result.AddActionBlock(actionBlock);
                        }
                    }
                }
                else if (numParameters == EmbeddedDataReader.ReadInt32(115168))
                {
                    // This case reads only the current channel and needs just one axis, selected
                    // by a third type value.
                    axisC2 = GetAxesByChannel(_InterpretationData, GetChannel(_InterpretationData)).FirstOrDefault(x => ((int)x.Value.AxisType == EmbeddedDataReader.ReadInt32(274036))).Value;
                    if (axisC2 != null)
                    {
                        // Here the shift is the value derived from the axis register plus a
                        // variable read with an embedded default. For example, 30.0 plus 5.0 gives
                        // 35.0.
                        double shiftingValue = GetDoubleVariableValue(GetDoubleVariableValue(GetAxisRegister(_InterpretationData, GetUnityTypeOfAxis(axisC2)))) + GetDoubleVariableValue(_InterpretationData, EmbeddedDataReader.ReadInt32(115172), EmbeddedDataReader.ReadDouble(115176), EmbeddedDataReader.ReadInt32(115184) != 0, EmbeddedDataReader.ReadInt32(115188) != 0);

                        // This value goes to a variable identified by embedded numbers other than
                        // the ones used in the first case.
                        SetVariableValue(_InterpretationData, new VariableValue(EmbeddedDataReader.ReadInt32(115192), EmbeddedDataReader.ReadInt32(115196), shiftingValue), EmbeddedDataReader.ReadInt32(115200) != 0);

                        // The same sequence as in the first case follows: build a G56 block, bind
                        // it to the containing block, execute it and copy out its actions.
                        OriginShiftingG56 codeBlock = new OriginShiftingG56();

                        Functions.CodeBlock.SetTokenCodeBlock(codeBlock, _Block);

                        IEnumerable<ActionBlock> actionsList = CallToExecutedFunctions(codeBlock, _InterpretationData).SelectMany(x => x.GetActionsList());
                        foreach (ActionBlock actionBlock in actionsList)
                        {
                            _Result.AddActionBlock(actionBlock);
                        }

                    }

                }




            }


        }
        /// <summary>
        /// Constraint de sincronización de la función
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                // Reports a per-channel synchronization constraint for this function.
                return EnumSynchronizationConstraint.Canal;
            }
        }



    }
}
