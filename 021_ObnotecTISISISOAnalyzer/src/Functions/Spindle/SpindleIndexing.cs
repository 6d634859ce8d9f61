/*
 * Interprets a spindle indexing command as a rapid move of the spindle's axis to an absolute
 * position. It first looks up the spindle's state register among the active registers, falling
 * back to the machine's registers. When the spindle belongs to another channel, it may exchange
 * two named axes between two channels. It then acts on the register's control mode, resolves the
 * target position and delegates the motion to a nested RapidMoveFunction, whose action blocks it
 * copies into one result. A flag decides whether a second axis exchange runs at the end, and all
 * steps mutate the shared interpretation data.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    using System.Collections.Generic;
    using System.Linq;
    using Moves.Linear;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Moves;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// <summary>
    /// Realiza el giro de un husillo a una posición absoluta.
    /// </summary>
    public partial class SpindleIndexing : SimpleFunction
    {
        #region Fields

        /// <summary>
        /// Nombre del husillo.
        /// </summary>
        private string _spindle;

        /// <summary>
        /// Posición a la que desea posicionar el husillo.
        /// </summary>
        private FunctionParameter<double> _position;

        #endregion Fields

        #region Constructors

        public SpindleIndexing()
        {
            // Position always exists after construction, so Interprete can test IsDefined without
            // a null check.
            Position = new FunctionParameter<double>(StringResources.ReadString(4855));
        }

        #endregion Constructors

        #region Properties

        public string Spindle
        {
            get { return _spindle; }
            set { _spindle = value; }
        }

        /// <summary>
        /// The attribute marks Position as a function parameter measured as an angle, with resource
        /// keys for its description and name.
        /// </summary>
        [FunctionParameter(Description = "IsoAnalyzerSpindleIndexingDescription", UnitType = EnumUnitType.Angle, Name = "IsoAnalyzerSpindleIndexingName")]
        public FunctionParameter<double> Position
        {
            get { return _position; }
            set { _position = value; }
        }

        #endregion Properties

        #region Methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            //obtiene el canal activo
            var channelDataPair = _InterpretationData.InterpretationDataChannels.FirstOrDefault(delegate(KeyValuePair<int, InterpretationDataChannel> kp)
            {
                // With no matching key, FirstOrDefault yields a default pair, whose Value is null.
                return kp.Key == _InterpretationData.FunctionChannel;
            });
            var channel = channelDataPair.Value;

            InterpreterResult result = new InterpreterResult();
            result.Function = this;
            // StartTime and EndTime both read CurrentTime, so their difference is whatever the
            // nested rapid move interpretation changes in between.
            result.StartTime = _InterpretationData.CurrentTime;

            //obtiene el registro de estado del husillo
            var spindleRegister = _InterpretationData.SpindleRegisters.Values.FirstOrDefault(delegate(SpindleRegister sr)
            {
                // Only registers whose spindle name equals Spindle match, so a null or unknown
                // name leaves spindleRegister null.
                return sr.Spindle.Name == Spindle;
            });

            // This flag decides whether the axis exchange near the end runs, and the cross-channel
            // branch below can overwrite it.
            bool generateActionsBecauseMachineExceptionsPresent = EmbeddedDataReader.ReadInt32(116784) != 0;

            // A spindle with no active register is searched among the machine-level registers
            // instead.
            if (spindleRegister == null)
            {
                var spindleRegisterPair = _InterpretationData.MachineSpindleRegisters.FirstOrDefault(delegate(KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> kp)
                {
                    return kp.Key.Name == Spindle;
                });
                spindleRegister = spindleRegisterPair.Value;

                if (spindleRegister != null)
                {
                    // The axis exchange is considered only for a spindle owned by a channel other
                    // than the one running this function, and only for a specific channel count.
                    if (spindleRegister.Spindle.Channel != _InterpretationData.FunctionChannel)
                    {
                        if (_InterpretationData.InterpretationDataChannels.Count == EmbeddedDataReader.ReadInt32(116788))
                        {
                            //busca eje
                            var firstChannel = _InterpretationData.InterpretationDataChannels[EmbeddedDataReader.ReadInt32(116792)];
                            var secondChannel = _InterpretationData.InterpretationDataChannels[EmbeddedDataReader.ReadInt32(116796)];
                            var tupleAxisN = firstChannel.GetAxis(StringResources.ReadString(23677));
                            if (tupleAxisN != null)
                            {
                                var tupleAxisD = secondChannel.GetAxis(StringResources.ReadString(23682));
                                if (tupleAxisD != null)
                                {
                                    // The exchange happens only when both named axes exist, and
                                    // each channel receives the axis found in the other one.
                                    firstChannel.SetAxisDirection((EnumAxisDirection)EmbeddedDataReader.ReadInt32(116800));
                                    secondChannel.SetAxisDirection((EnumAxisDirection)EmbeddedDataReader.ReadInt32(116804));
                                    firstChannel.AddAxis(tupleAxisD.Item2);
                                    secondChannel.AddAxis(tupleAxisN.Item2);
                                }
                            }
                            generateActionsBecauseMachineExceptionsPresent = EmbeddedDataReader.ReadInt32(116808) != 0;
                        }
                    }
                }
            }

            // In this control mode, the spindle's axis register receives a fixed position in the
            // channel that owns the axis (tuple.Item1). The spindle is then dropped from the
            // active registers, so a later lookup falls back to the machine registers.
            if (spindleRegister != null && (int)spindleRegister.SpindleControlMode == EmbeddedDataReader.ReadInt32(116812))
            {
                //busca eje
                var tuple = channel.GetAxis(spindleRegister.Spindle.AxisName);

                if (tuple != null)
                {
                    _InterpretationData.InterpretationDataChannels[tuple.Item1].MachineState.GetAxisRegister(tuple.Item2).SetPosition(EmbeddedDataReader.ReadDouble(116816), channel);
                }
                _InterpretationData.SpindleRegisters.Remove(spindleRegister.Spindle);
            }
            else if (spindleRegister != null)
            {
                // In these modes an exception is recorded against this function's code element,
                // but interpretation still goes on and the move is still produced.
                if ((int)spindleRegister.SpindleControlMode == EmbeddedDataReader.ReadInt32(116824) || (int)spindleRegister.SpindleControlMode == EmbeddedDataReader.ReadInt32(116828))
                {
                    List<InterpreterException> interpreterExceptions = result.InterpreterExceptions;
                    var interpreterException = new InterpreterException(StringResources.ReadString(24209), null);
                    interpreterException.CodeElement = CodeElement;
                    interpreterExceptions.Add(interpreterException);
                }
            }

            //obtiene la posición del husillo
            double position = EmbeddedDataReader.ReadDouble(116832);

            if (Position.IsDefined)
            {
                // An undefined Position keeps the default read just above, and otherwise the
                // parameter is evaluated against the interpretation data and result.
                position = GetFunctionParameterValue<double>(Position, _InterpretationData, result);
            }

            //include rapid move function
            RapidMoveFunction rapidMove = new RapidMoveFunction();
            rapidMove.CodeElement = CodeElement;
            // The nested move gets a single parameter whose key and name are the same resource
            // string, carrying the resolved position.
            rapidMove.Parameters.Add(StringResources.ReadString(2876), new FunctionParameter<double>(StringResources.ReadString(2876), position, null));
            // SelectMany is deferred, so the action blocks are projected while the loop below
            // enumerates them.
            var actionBlocks = rapidMove.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks); //se obtienen los bloques de acciones de los comandos interpretados
            foreach (var actionBlock in actionBlocks)
            {
                result.ActionBlocks.Add(actionBlock);
            }

            // Unlike the first exchange, the first named axis is looked up in the second channel
            // and the second named axis in the first.
            if (generateActionsBecauseMachineExceptionsPresent)
            {
                var firstChannel2 = _InterpretationData.InterpretationDataChannels[EmbeddedDataReader.ReadInt32(116840)];
                var secondChannel2 = _InterpretationData.InterpretationDataChannels[EmbeddedDataReader.ReadInt32(116844)];
                var tupleAxisN2 = secondChannel2.GetAxis(StringResources.ReadString(23677));
                if (tupleAxisN2 != null)
                {
                    var tupleAxisD2 = firstChannel2.GetAxis(StringResources.ReadString(23682));
                    if (tupleAxisD2 != null)
                    {
                        firstChannel2.SetAxisDirection((EnumAxisDirection)EmbeddedDataReader.ReadInt32(116848));
                        secondChannel2.SetAxisDirection((EnumAxisDirection)EmbeddedDataReader.ReadInt32(116852));
                        secondChannel2.AddAxis(tupleAxisD2.Item2);
                        firstChannel2.AddAxis(tupleAxisN2.Item2);
                    }
                }
            }

            result.EndTime = _InterpretationData.CurrentTime;

            // The result list always holds exactly this one result.
            var toReturn = new List<InterpreterResult>();
            toReturn.Add(result);

            return toReturn;
        }

        /// <summary>
        /// Each call returns a fresh instance bound to the given code element, so per-command state
        /// is never shared between instances.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var sim = new SpindleIndexing();
            sim.ConfigureCodeElement(_FunctionCodeElement);
            return sim;
        }
        #endregion
    }
}
