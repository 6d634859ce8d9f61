/*
 * Interprets a G939 oscillation chip breaker call for one channel and returns a single
 * InterpreterResult. The constructor creates the four parameters. Interprete first requires
 * Activation. It then checks that the channel has unknown axes and that they are not all the X
 * axis or all the Z axis. After that it validates Activation, frequency and amplitude. Each failed
 * check adds an exception to the result rather than throwing, and blocks the final step. So the
 * channel's IsOscillationChipsBreakerActive flag is written only when every defined parameter
 * passes. CreateInstance yields a fresh initialized copy per code element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    [Function(Name = "ISOAnalyzerG939_OscillationChipsBreaker", HelpIdent = "G939")]
    public partial class OscillationChipsBreaker : SimpleFunction
    {
        //------------------------------------
        public OscillationChipsBreaker()
            : base()
        {
            // Only Activation is mandatory. The attributes on the other three set IsOptional, so
            // Interprete tests each with IsFunctionParametersDefined before reading it.
            this.Activation                 = new FunctionParameter<int>(Resources.ISOAnalyzerG939_ActivationName);
            this.OscillationFrequency       = new FunctionParameter<double>(Resources.ISOAnalyzerG939_OscillationFrequencyName);
            this.OscillationAmplitude       = new FunctionParameter<double>(Resources.ISOAnalyzerG939_OscillationAmplitudeName);
            this.OscillationAxis            = new FunctionParameter<int>(Resources.ISOAnalyzerG939_OscillationAxisName);

        } //OscillationChipsBreaker

        //------------------------------------
#region FunctionParameters

        [FunctionParameter(Name = "ISOAnalyzerG939_ActivationName", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_A_All.png")]
        public FunctionParameter<int> Activation { get; set; }

        [FunctionParameter(Description = "ISOAnalyzerG939_OscillationFrequencyDescription", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_B_All.png", Name = "ISOAnalyzerG939_OscillationFrequencyName", IsOptional = true)]
        public FunctionParameter<double> OscillationFrequency { get; set; }

        [FunctionParameter(Description = "ISOAnalyzerG939_OscillationAmplitudeDescription", LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_C_All.png", Name = "ISOAnalyzerG939_OscillationAmplitudeName", IsOptional = true)]
        public FunctionParameter<double> OscillationAmplitude { get; set; }

        [FunctionParameter(Description = "ISOAnalyzerG939_OscillationAxisDescription", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_E_All.png", Name = "ISOAnalyzerG939_OscillationAxisName", IsOptional = true)]
        public FunctionParameter<int> OscillationAxis { get; set; }
#endregion



        //------------------------------------
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel being interpreted. Its X and Z axes and its working zero offset are read
            // below, and its oscillation flag may be written.
            var channelData = _InterpretationData.GetChannelData(_InterpretationData.Machine, _InterpretationData.ChannelNumber);
            var resultsAux  = new List<InterpreterResult>();

            // This is the one result returned on every path. Problems are collected on it as
            // exceptions rather than thrown, and the list only wraps it to fit the IEnumerable
            // return type.
            var inputResult = new InterpreterResult();

            resultsAux.Add(inputResult);

            inputResult.Function = this;
            inputResult.FunctionState = _InterpretationData.FunctionState;

            // Without Activation nothing else is validated and the channel flag is left unchanged.
            // The else branch reports the missing parameter.
            if (this.IsFunctionParametersDefined(this.Activation))
            {
                // Either lookup may be null when the channel has no axis in that direction, and
                // the condition below allows for this.
                var axisFacing = channelData.GetAxis(EnumAxisDirection.XPos);
                var axisProfile = channelData.GetAxis(EnumAxisDirection.ZPos);

                // With no unknown axes the call is rejected as if Activation were missing. This
                // path returns early, so it must update the function result itself, because the
                // update at the end is skipped.
                if (_InterpretationData.CurrentChannelData.UnknownAxes.Count == 0)
                {
                    inputResult.Exceptions.Add(new FunctionParameterMandatoryException(Resources.ISOAnalyzerG939_ActivationName, this));
                    inputResult.UpdateInterpretationDataFunctionResult(_InterpretationData.FunctionState);

                    return resultsAux;
                }

                var activeAxes = _InterpretationData.CurrentChannelData.UnknownAxes;

                // Rejects the call when the channel has neither an X nor a Z axis, or when every
                // unknown axis is the X axis, or when every one is the Z axis. For example,
                // unknown axes {X} or {Z, Z} fail, while {X, Z} passes. The list can't be empty
                // here, so All is never vacuously true.
                if ((axisFacing == null && axisProfile == null) || (axisFacing != null && activeAxes.All(a => a == axisFacing.Item2.Name)) || (axisProfile != null && activeAxes.All(a => a == axisProfile.Item2.Name)))
                {
                    inputResult.Exceptions.Add(new FunctionParameterMandatoryException(Resources.ISOAnalyzerG939_ActivationName, this));
                    inputResult.UpdateInterpretationDataFunctionResult(_InterpretationData.FunctionState);

                    return resultsAux;
                }

                // Activation is read only after both axis checks pass, so an early return never
                // evaluates it.
                var _Activation = this.GetFunctionParameterValue<int>(this.Activation, _InterpretationData, inputResult);

                // Any failed check below clears this flag. The channel flag then keeps its
                // previous value, so a partly invalid call changes no state.
                bool addSingleFunction = true;

                // Only 0 and the ON value are accepted. The message names the parameter and lists
                // ON and OFF as the choices. Validation goes on after this, so frequency and
                // amplitude problems are reported in the same pass.
                if (_Activation != 0 && _Activation != (int)EnumOscilationChipBreakersActions.ON)
                {
                    var listParams = new List<object>();

                    listParams.Add(Resources.ISOAnalyzerG939_ActivationName);
                    listParams.Add((int)EnumOscilationChipBreakersActions.ON);
                    listParams.Add((int)EnumOscilationChipBreakersActions.OFF);

                    var listParamsUsed = listParams;

                    var _Exceptions  = inputResult.Exceptions;
                    var _ExceptionAux = new InterpreterException(Resources.ISOAnalyzerSetOrConfigAxisValue, listParamsUsed.ToArray());

                    _ExceptionAux.AddFunction(this);
                    _Exceptions.Add(_ExceptionAux);
                    addSingleFunction = false;
                } //if (_Activation != 0 && _Activation != (int)EnumOscilationChipBreakersActions.ON)


                if (this.IsFunctionParametersDefined(this.OscillationFrequency))
                {
                    var oscillationFrequency = this.GetFunctionParameterValue<double>(this.OscillationFrequency, _InterpretationData, inputResult);

                    // The frequency magnitude plus the minimum axis step is compared against the
                    // machine maximum, so a negative frequency is limited the same as a positive
                    // one. For example, with 49.7 and a step of 0.001, 49.701 is compared.
                    if (Math.Abs(oscillationFrequency) + _InterpretationData.Machine.Units.EffectiveMinStepAxis > _InterpretationData.Machine.Units.MaxAxisFrequency)
                    {
                        var listParams = new List<object>();

                        // The message arguments are the machine maximum first, then the parameter
                        // name.
                        listParams.Add(_InterpretationData.Machine.Units.MaxAxisFrequency);

                        listParams.Add(Resources.ISOAnalyzerG939_OscillationFrequencyName);
                        var listParamsUsed = listParams;

                        var _Exceptions  = inputResult.Exceptions;
                        var _ExceptionAux = new InterpreterException(Resources.ISOAnalyzerAxisValueExceedMaxValue, listParamsUsed.ToArray());

                        _ExceptionAux.AddFunction(this);
                        _Exceptions.Add(_ExceptionAux);
                        addSingleFunction = false;
                    } //if (Math.Abs(oscillationFrequency) + _InterpretationData.Machine.Units.EffectiveMinStepAxis > _InterpretationData.Machine.Units.MaxAxisFrequency)

                } //if (IsFunctionParametersDefined(this.OscillationFrequency))

                if (this.IsFunctionParametersDefined(this.OscillationAmplitude))
                {
                    var oscillationAmplitude = this.GetFunctionParameterValue<double>(this.OscillationAmplitude, _InterpretationData, inputResult);

                    // The limit is the magnitude of the channel's working zero offset, so an
                    // offset of 0 rejects any non-zero amplitude. For example, with an offset of
                    // -5, amplitudes 6 and -6 both fail and the message reports 5, the negated
                    // offset.
                    if (Math.Abs(oscillationAmplitude) > Math.Abs(channelData.GetWorkingZeroOffset()))
                    {
                        var listParams = new List<object>();

                        listParams.Add(-channelData.GetWorkingZeroOffset());

                        listParams.Add(Resources.ISOAnalyzerG939_OscillationAmplitudeName);
                        var listParamsUsed = listParams;

                        var _Exceptions  = inputResult.Exceptions;
                        var _ExceptionAux = new InterpreterException(Resources.ISOAnalyzerAxisValueExceedMaxValue, listParamsUsed.ToArray());

                        _ExceptionAux.AddFunction(this);
                        _Exceptions.Add(_ExceptionAux);
                        addSingleFunction = false;
                    } //if (Math.Abs(oscillationAmplitude) > Math.Abs(channelData.GetWorkingZeroOffset()))

                } //if (IsFunctionParametersDefined(this.OscillationAmplitude))

                if (this.IsFunctionParametersDefined(this.OscillationAxis))
                {
                    this.GetFunctionParameterValue<int>(this.OscillationAxis, _InterpretationData, inputResult);

                } //if (IsFunctionParametersDefined(this.OscillationAxis))

                // The flag becomes true exactly when Activation equals ON; the other accepted
                // value, 0, otherwise sets it false.
                if (addSingleFunction)
                {
                    channelData.IsOscillationChipsBreakerActive = (_Activation == (int)EnumOscilationChipBreakersActions.ON);
                } //if (addSingleFunction)
            }
            else
            {
                // The missing Activation is reported by name. Unlike the axis rejections, this
                // path falls through to the shared update below.
                var listParams = new List<object>();

                listParams.Add(Resources.ISOAnalyzerG939_ActivationName);
                var listParamsUsed = listParams;

                var _Exceptions = inputResult.Exceptions;
                var _ExceptionAux = new InterpreterException(Resources.MissingFunctionParameter, listParamsUsed.ToArray());

                _ExceptionAux.AddFunction(this);
                _Exceptions.Add(_ExceptionAux);

            } //(IsFunctionParametersDefined(this.Activation))

            // Each path calls this once before returning, early returns included.
            inputResult.UpdateInterpretationDataFunctionResult(_InterpretationData.FunctionState);

            return resultsAux;

        } //Interprete

        //------------------------------------
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A separate instance per code element keeps one call's parameter values apart from
            // another's. Initialize binds it to that element before it is handed out.
            var _instance = new OscillationChipsBreaker();
            
            _instance.Initialize(_FunctionCodeElement);

            return _instance;
        }

        //------------------------------------

    } //OscillationChipsBreaker
} //Obnotec.TISIS.ISOAnalyzer.Functions.Macros
