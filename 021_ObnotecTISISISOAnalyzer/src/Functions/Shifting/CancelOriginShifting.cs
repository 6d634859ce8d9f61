/*
 * Cancels an origin shift on the current channel and carries out the accompanying move by handing
 * it to a rapid or normal linear move function. Interprete clears the channel's IsOriginShifted
 * flag, evaluates whichever axis and feed parameters were given, and may update the feed mode. It
 * then builds a RapidMoveFunction or NormalLinearMove that carries this function's tokens and the
 * given operands, and interprets it. The delegated action blocks and exceptions are merged into
 * one InterpreterResult. If RapidMove is false and the machine state is already in rapid move, no
 * move is made and an InvalidMove exception is recorded instead.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    [Function(Name = "ISOAnalyzerCancelShiftingFunctionName")]
    public partial class CancelOriginShifting : SimpleFunction
    {
        #region Constructor

        /// <summary>
        /// Binds each parameter to its operand letter (X, Y, Z, A, B, C, F). RapidMove starts true,
        /// so a new instance takes the rapid-move path unless it is changed. FeedMode starts as an
        /// empty string, which leaves the channel's feed mode untouched.
        /// </summary>
        public CancelOriginShifting()
        {
            this.XMove = new FunctionParameter<double>(OperandIdentifier.X);
            this.YMove = new FunctionParameter<double>(OperandIdentifier.Y);
            this.ZMove = new FunctionParameter<double>(OperandIdentifier.Z);
            this.AMove = new FunctionParameter<double>(OperandIdentifier.A);
            this.BMove = new FunctionParameter<double>(OperandIdentifier.B);
            this.CMove = new FunctionParameter<double>(OperandIdentifier.C);
            this.Feed = new FunctionParameter<double>(OperandIdentifier.F);
            this.RapidMove = true;
            this.FeedMode = "";
        }

        #endregion Constructor

        #region Propiedades

        /// <summary>
        /// Operand X of the code line, which becomes the X target of the delegated move; YMove to
        /// CMove do the same for their own letters.
        /// </summary>
        public FunctionParameter<double> XMove
        {
            get;
            set;
        }

        public FunctionParameter<double> YMove
        {
            get;
            set;
        }

        public FunctionParameter<double> ZMove
        {
            get;
            set;
        }

        public FunctionParameter<double> AMove
        {
            get;
            set;
        }

        public FunctionParameter<double> BMove
        {
            get;
            set;
        }

        public FunctionParameter<double> CMove
        {
            get;
            set;
        }

        /// <summary>
        /// Operand F; when present it is forwarded as the feed of the delegated move.
        /// </summary>
        public FunctionParameter<double> Feed
        {
            get;
            set;
        }

        /// <summary>
        /// Picks the delegated move: true gives a RapidMoveFunction; false gives a
        /// NormalLinearMove, unless the machine is already in rapid move, which gives an
        /// InvalidMove exception.
        /// </summary>
        public bool RapidMove
        {
            get;
            set;
        }

        /// <summary>
        /// When non-empty, it sets the channel's feed mode before the move is delegated: a match
        /// with M_CODE_INCREMENTAL_FEEDRATE_MODE gives LengthByRotation, and any other text gives
        /// LengthByTime.
        /// </summary>
        public string FeedMode
        {
            get;
            set;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Returns a list that holds exactly one InterpreterResult, whichever branch runs.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Looks up the running data of the channel keyed by CurrentChannelIndex; the rest of
            // the method relies on that channel being present.
            var channelEntry = _InterpretationData.Channels.FirstOrDefault(channel => channel.Key == _InterpretationData.CurrentChannelIndex);
            var _MachineRunningData = channelEntry.Value;
            var _Results = new List<InterpreterResult>();
            var _InterpretationResult = new InterpreterResult();
            _InterpretationResult.Function = this;
            _InterpretationResult.StartLine = _InterpretationData.CurrentLine;
            // The flag is cleared before any parameter is evaluated or any move is delegated. The
            // shift therefore counts as cancelled even when the move that follows records
            // exceptions or is rejected as InvalidMove.
            _MachineRunningData.IsOriginShifted = false;
            // Each value defaults to 0.0 but is only passed on when its parameter is present, so
            // the default never reaches a delegated move. Evaluation errors may be recorded on
            // _InterpretationResult, which is passed in.
            var x_param = 0.0;
            if (HasFunctionParameter(XMove))
            {
                x_param = this.GetFunctionParameterValue<double>(XMove, _InterpretationData, _InterpretationResult);
            }
            var y_param = 0.0;
            if (HasFunctionParameter(YMove))
            {
                y_param = this.GetFunctionParameterValue<double>(YMove, _InterpretationData, _InterpretationResult);
            }
            var z_param = 0.0;
            if (HasFunctionParameter(ZMove))
            {
                z_param = this.GetFunctionParameterValue<double>(ZMove, _InterpretationData, _InterpretationResult);
            }
            var a_param = 0.0;
            if (HasFunctionParameter(AMove))
            {
                a_param = this.GetFunctionParameterValue<double>(AMove, _InterpretationData, _InterpretationResult);
            }
            var b_param = 0.0;
            if (HasFunctionParameter(BMove))
            {
                b_param = this.GetFunctionParameterValue<double>(BMove, _InterpretationData, _InterpretationResult);
            }
            var c_param = 0.0;
            if (HasFunctionParameter(CMove))
            {
                c_param = this.GetFunctionParameterValue<double>(CMove, _InterpretationData, _InterpretationResult);
            }
            var feed = 0.0;
            if (HasFunctionParameter(Feed))
            {
                feed = this.GetFunctionParameterValue<double>(Feed, _InterpretationData, _InterpretationResult);
            }
            // With the default empty FeedMode this block is skipped, and the feed mode stays
            // whatever earlier code set.
            if (!String.IsNullOrEmpty(this.FeedMode))
            {
                _MachineRunningData.CurrentFeedMode = (this.FeedMode == M_CODE_INCREMENTAL_FEEDRATE_MODE ? EnumFeedMode.LengthByRotation : EnumFeedMode.LengthByTime);
            }
            if (RapidMove)
            {
                // A fresh move function is built on each call, so no operands from an earlier call
                // carry over.
                var _RapidMoveFunction = new RapidMoveFunction();
                _RapidMoveFunction.Tokens.AddRange(this.Tokens); //Esto es necesario, porque es el identificador de código
                // An axis is forwarded when it was given, so an explicit zero is passed on and an
                // axis that was left out gets no parameter in the delegated move.
                if (HasFunctionParameter(XMove))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.X, LexicalAnalyzer.GetToken(OperandIdentifier.X, x_param, null));
                }
                if (HasFunctionParameter(YMove))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.Y, LexicalAnalyzer.GetToken(OperandIdentifier.Y, y_param, null));
                }
                if (HasFunctionParameter(ZMove))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.Z, LexicalAnalyzer.GetToken(OperandIdentifier.Z, z_param, null));
                }
                if (HasFunctionParameter(AMove))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.A, LexicalAnalyzer.GetToken(OperandIdentifier.A, a_param, null));
                }
                if (HasFunctionParameter(BMove))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.B, LexicalAnalyzer.GetToken(OperandIdentifier.B, b_param, null));
                }
                if (HasFunctionParameter(CMove))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.C, LexicalAnalyzer.GetToken(OperandIdentifier.C, c_param, null));
                }
                // The feed is tested for presence rather than for a non-zero value, like the
                // axes, so an explicit F0 is still passed on.
                if (HasFunctionParameter(Feed))
                {
                    _RapidMoveFunction.SetFunctionParameter(OperandIdentifier.F, LexicalAnalyzer.GetToken(OperandIdentifier.F, feed, null));
                }
                // The delegated results are materialised once, so both passes below, for action
                // blocks and then for exceptions, read the same results and do not enumerate the
                // delegated interpretation twice.
                var _CancelCodeBlocks = _RapidMoveFunction.Interprete(_InterpretationData).ToList();
                // Action blocks from every delegated result are appended in order, so the single
                // returned result stands for the cancel code and its move together.
                foreach (ActionBlock action in _CancelCodeBlocks.SelectMany(result => result.ActionBlocks))
                {
                    _InterpretationResult.ActionBlocks.Add(action);
                }
                _InterpretationResult.Exceptions.AddRange(_CancelCodeBlocks.SelectMany(result => result.Exceptions));
            }
            else if (!_InterpretationData.MachineState.IsInRapidMove)
            {
                // Reached only when RapidMove is false and the machine is not in rapid move. It
                // mirrors the rapid branch: same tokens, same rule of forwarding only the
                // parameters that were given.
                var _NormalLinearMove = new NormalLinearMove();
                _NormalLinearMove.Tokens.AddRange(this.Tokens);
                if (HasFunctionParameter(XMove))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.X, LexicalAnalyzer.GetToken(OperandIdentifier.X, x_param, null));
                }
                if (HasFunctionParameter(YMove))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.Y, LexicalAnalyzer.GetToken(OperandIdentifier.Y, y_param, null));
                }
                if (HasFunctionParameter(ZMove))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.Z, LexicalAnalyzer.GetToken(OperandIdentifier.Z, z_param, null));
                }
                if (HasFunctionParameter(AMove))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.A, LexicalAnalyzer.GetToken(OperandIdentifier.A, a_param, null));
                }
                if (HasFunctionParameter(BMove))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.B, LexicalAnalyzer.GetToken(OperandIdentifier.B, b_param, null));
                }
                if (HasFunctionParameter(CMove))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.C, LexicalAnalyzer.GetToken(OperandIdentifier.C, c_param, null));
                }
                if (HasFunctionParameter(Feed))
                {
                    _NormalLinearMove.SetFunctionParameter(OperandIdentifier.F, LexicalAnalyzer.GetToken(OperandIdentifier.F, feed, null));
                }
                // Materialised for the same reason as in the rapid branch: both passes below read
                // one set of results.
                var _CancelCodeBlocks = _NormalLinearMove.Interprete(_InterpretationData).ToList();
                foreach (ActionBlock action in _CancelCodeBlocks.SelectMany(result => result.ActionBlocks))
                {
                    _InterpretationResult.ActionBlocks.Add(action);
                }
                _InterpretationResult.Exceptions.AddRange(_CancelCodeBlocks.SelectMany(result => result.Exceptions));
            }
            else
            {
                // Reached when RapidMove is false while MachineState.IsInRapidMove is true, for
                // example a non-rapid cancel issued during a rapid move. No action blocks are
                // produced and only this exception is returned.
                List<InterpreterException> _Exceptions = _InterpretationResult.Exceptions;
                string message = LocalisationService.GetString("InvalidMove");
                Block codeElement;
                // A token for this function is appended to its own Tokens and then used as the
                // code element of the exception, so each call on this path adds another token to
                // the instance.
                this.Tokens.Add(codeElement = LexicalAnalyzer.GetToken(this));
                _Exceptions.Add(new InterpreterException(message, codeElement, null));
            }
            // EndLine is read after the delegated move has run, so it reflects CurrentLine at that
            // point rather than at entry.
            _InterpretationResult.EndLine = _InterpretationData.CurrentLine;
            _Results.Add(_InterpretationResult);
            return _Results;
        }

        /// <summary>
        /// Gives each code element its own instance, filled from that element's tokens, with the
        /// constructor defaults for RapidMove and FeedMode.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var _CancelOriginShifting = new CancelOriginShifting();
            _CancelOriginShifting.SetTokens(_FunctionCodeElement);
            return _CancelOriginShifting;
        }
        #endregion
    }
}
