/*
 * Interprets a tapping spindle-speed instruction and turns it into one interpreter result. It
 * first takes the speed from the inherited SpindleSpeedLimit parameter, or keeps an embedded
 * default and records an error if that parameter is absent. When that speed is nonzero, it reads
 * the optional Speed and SpindleNumber parameters, validates the spindle number and picks a
 * work-spindle or auxiliary-spindle SetSpindleRotationSpeed. That function is then interpreted
 * with the limit-derived speed, and its action blocks and exceptions are merged into this
 * function's single result.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>
    /// TISISSetSpindleRotationSpeedTapping.
    /// </summary>
    [Function(Name = "ISOAnalyzerSetSpindleRotationSpeedTappingName")]
    public partial class SetSpindleRotationSpeedTapping : SpindleSpeedFunctionBase
    {
        #region Fields 

        /// <summary>
        /// TISISSpindleNumber.
        /// </summary>
        private int mSpindleNumber;

        /// <summary>
        /// TISISSpindleSpeed.
        /// </summary>
        private FunctionParameter<int> mSpeed;

        /// <summary>
        /// TISISSpindleNumber.
        /// </summary>
        private FunctionParameter<int> mSpindleNumber2;

        /// <summary>
        /// TISISDirection.
        /// </summary>
        private FunctionParameter<int> mDirection;

        #endregion // Fields

        #region Constructors 

        /// <summary>
        /// TISISSetSpindleRotationSpeedTapping.
        /// </summary>
        public SetSpindleRotationSpeedTapping()
        {
            // Each parameter starts with only its label; CreateInstance builds a fresh instance
            // this way and then calls FillCommonData on it.
            this.Speed = new FunctionParameter<int>(Resources.Labels.SpindleRotationSpeedTappingSpeedName);
            this.SpindleNumber = new FunctionParameter<int>(Resources.Labels.SpindleRotationSpeedTappingSpindleNumberName);
            this.Direction = new FunctionParameter<int>(Resources.Labels.SpindleRotationSpeedTappingDirectionName);
        }

        #endregion // Constructors 

        #region Properties 

        /// <summary>
        /// MSpindleNumber.
        /// </summary>
        public int MSpindleNumber
        {
            get { return mSpindleNumber; }
            set { mSpindleNumber = value; }
        }

        /// <summary>
        /// TISISSpindleSpeed.
        /// </summary>
        [FunctionParameter(LineOrder = 1, UnitType = EnumUnitType.SpindleSpeed, Name = "ISOAnalyzerSetSpindleRotationSpeedTappingSpeedName")]
        public FunctionParameter<int> Speed
        {
            get { return mSpeed; }
            set { mSpeed = value; }
        }

        /// <summary>
        /// TISISSpindleNumber.
        /// </summary>
        [FunctionParameter(IsOptional = true, LineOrder = 2, Name = "ISOAnalyzerSetSpindleRotationSpeedTappingSpindleNumberName")]
        public FunctionParameter<int> SpindleNumber
        {
            get { return mSpindleNumber2; }
            set { mSpindleNumber2 = value; }
        }

        /// <summary>
        /// TISISDirection.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerSetSpindleRotationSpeedTappingDirectionDescription", LineOrder = 3, Name = "ISOAnalyzerSetSpindleRotationSpeedTappingDirectionName", IsOptional = true)]
        public FunctionParameter<int> Direction
        {
            get { return mDirection; }
            set { mDirection = value; }
        }

        #endregion // Properties

        #region Methods 

        /// <inheritdoc/>
        public override IEnumerable<InterpreterResult> Interprete(Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            // Crear resultado de la interpretación
            var _InterpreterResult = new InterpreterResult();
            _InterpreterResult.Function = this;
            _InterpreterResult.StartLineNumber = _InterpretationData.LineNumber;

            // This embedded default is kept when SpindleSpeedLimit has no value. Whether the rest
            // of the method runs then depends only on whether that default is zero.
            int _SpindleSpeed = EmbeddedDataReader.ReadInt32(116740);
            if (HasValue(SpindleSpeedLimit))
            {
                _SpindleSpeed = GetFunctionParameterValue(SpindleSpeedLimit, _InterpretationData, _InterpreterResult);
            }
            else
            {
                // No se ha definido una velocidad máxima del husillo!
                List<InterpreterException> _ExceptionList = _InterpreterResult.InterpretationExceptions;
                InterpreterException _Exception = new InterpreterException(Resources.Errors.ErrorNoSpindleSpeedLimit, null);
                // Tags the error with this function's line order rather than with a parameter,
                // because the missing value belongs to no parameter of this function.
                _Exception.AddAffectedFunction(LineOrder);
                _ExceptionList.Add(_Exception);
            }

            // Ajustar velocidad del husillo
            if (_SpindleSpeed != 0)
            {
                // Velocidad de rotación del husillo.
                if (HasValue(Speed))
                {
                    // Runs only when Speed has a value. Otherwise MSpindleNumber keeps whatever it
                    // held before, which is 0 on an instance created by CreateInstance. The label
                    // text serves as the format string for Description.
                    this.MSpindleNumber = GetFunctionParameterValue(Speed, _InterpretationData, _InterpreterResult);
                    this.Description = string.Format(Resources.Labels.SpindleRotationSpeedTappingSpeedName, this.MSpindleNumber.ToString());
                }

                // This embedded default decides the spindle choice at the comparison below when no
                // SpindleNumber parameter is given.
                int _SpindleNumber = EmbeddedDataReader.ReadInt32(116744);
                if (HasValue(SpindleNumber))
                {
                    _SpindleNumber = GetFunctionParameterValue(SpindleNumber, _InterpretationData, _InterpreterResult);
                    // Si el husillo no existe.
                    if (_SpindleNumber / EmbeddedDataReader.ReadInt32(116748) != this.MSpindleNumber)
                    {
                        List<InterpreterException> _ExceptionList = _InterpreterResult.InterpretationExceptions;
                        InterpreterException _Exception = new InterpreterException(Resources.Errors.ErrorSpindleNumberIsIncorrectError, null);
                        _Exception.AddErrorParameter(SpindleNumber.CodeElement);
                        _ExceptionList.Add(_Exception);
                    }

                    // The remainder sorts the number into three cases, each of which replaces
                    // _SpindleNumber with an embedded constant. Only the middle case also records
                    // a warning. The two divisors are read from separate offsets.
                    if (_SpindleNumber % EmbeddedDataReader.ReadInt32(116752) == EmbeddedDataReader.ReadInt32(116756))
                    {
                        _SpindleNumber = EmbeddedDataReader.ReadInt32(116760);
                    }
                    else if (_SpindleNumber % EmbeddedDataReader.ReadInt32(116764) != EmbeddedDataReader.ReadInt32(116768))
                    {
                        _SpindleNumber = EmbeddedDataReader.ReadInt32(116772);
                        List<InterpreterException> _ExceptionList = _InterpreterResult.InterpretationExceptions;
                        InterpreterException _Exception = new InterpreterException(Resources.Errors.ErrorSpindleNumberIsIncorrectWarning, null);
                        _Exception.AddErrorParameter(SpindleNumber.CodeElement);
                        _ExceptionList.Add(_Exception);
                    }
                    else
                    {
                        _SpindleNumber = EmbeddedDataReader.ReadInt32(116776);
                    }
                }

                // Only this comparison picks the target. Every value that does not match selects
                // the auxiliary spindle.
                SetSpindleRotationSpeed _Function;
                if (_SpindleNumber == EmbeddedDataReader.ReadInt32(116780))
                {
                    _Function = SetSpindleRotationSpeed.WorkSpindle;
                }
                else
                {
                    _Function = SetSpindleRotationSpeed.AuxiliarySpindle;
                }

                _Function.LineOrder = LineOrder;
                _Function.Description = Description;
                // The delegated speed is _SpindleSpeed, the limit-derived value, not the value of
                // the Speed parameter.
                _Function.Speed = new FunctionParameter<double>(Resources.Labels.SpindleRotationSpeedTappingSpeedName, _SpindleSpeed, null);

                IEnumerable<InterpreterResult> _Results = _Function.Interprete(_InterpretationData);

                // Materialising the results once keeps the two SelectMany passes below from
                // enumerating the delegate's Interprete twice if it yields lazily.
                IList<InterpreterResult> _ResultsList = _Results as IList<InterpreterResult> ?? _Results.ToList();
                foreach (ActionBlock _ActionBlock in _ResultsList.SelectMany(_Result => _Result.ActionBlocks))
                {
                    // Only action blocks and exceptions are taken from the delegated results.
                    // Their line numbers and other data are not carried over.
                    _InterpreterResult.ActionBlocks.Add(_ActionBlock);
                }

                _InterpreterResult.InterpretationExceptions.AddRange(_ResultsList.SelectMany(_Result => _Result.InterpretationExceptions));
            }

            // Start and end both use the current line, so the result covers a single line.
            _InterpreterResult.EndLineNumber = _InterpretationData.LineNumber;

            // Exactly one result is returned. When the speed is zero, it carries no action blocks,
            // only any error recorded above.
            var _Results2 = new List<InterpreterResult>();
            _Results2.Add(_InterpreterResult);

            return _Results2;
        }

        /// <inheritdoc/>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The new instance gets its code-element data from FillCommonData. Parameter values
            // are resolved later, in Interprete.
            SetSpindleRotationSpeedTapping _ReturnValue = new SetSpindleRotationSpeedTapping();
            _ReturnValue.FillCommonData(_FunctionCodeElement);
            return _ReturnValue;
        }
        #endregion // Methods 
    }
}
