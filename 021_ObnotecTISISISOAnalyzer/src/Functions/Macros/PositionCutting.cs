/*
 * Interprets a positioning macro by running several other interpreter functions in a fixed order
 * and merging their output into one result. Interprete takes a status snapshot, runs a tool-set
 * function with dwell and feed-mode values taken from machine parameters, and then checks for a
 * workpiece. If the check passes, it emits a linear move at the given feed rate, framed by two
 * feed-mode changes, or a rapid move when no feed rate is given. If it fails, it records an
 * exception. Every sub-function is interpreted against the same interpretation data, and a final
 * status snapshot closes the result.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>
    /// Función para situarse en posición de mecanizado
    /// </summary>
    [Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(Name = "ISOAnalyzerG911_PositionForCutting", HelpIdent = "G911")]
    public partial class PositionCutting : SimpleFunction
    {
        //Inversión
        public int InversingFactor { get; set; }

        //F -> Velocidad de avance
        [FunctionParameter(Name = "ISOAnalyzerG911_PositionForCuttingFeedrateName", Description = "ISOAnalyzerPositionCuttingPositionFeedRateDescription",  UnitType = EnumUnitType.Feed, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G911_A_ISO.png")]
        public FunctionParameter<double> PositionFeedRate { get; set; }

        public PositionCutting()
        {
            PositionFeedRate = new FunctionParameter<double>(Translate.Translation(4852));
            // Read once per instance from embedded data. It multiplies the computed offset, so its
            // sign sets the direction of the move.
            this.InversingFactor = EmbeddedDataReader.GetInt(123848);
        }
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Always holds exactly one result. All sub-function output is merged into it rather
            // than returned separately.
            List<InterpreterResult> parResults = new List<InterpreterResult>();

            //Creamos nuestro resultado
            var parFunctionResult = new InterpreterResult();
            parResults.Add(parFunctionResult);

            parFunctionResult.IsRelatedToFunction(this);
            // The initial status must be captured before any sub-function is interpreted, because
            // those interpretations run against the same data.
            parFunctionResult.SetInitialStatus(_InterpretationData.GetStatus());

            // This value and the next are summed into the size of the positioning offset used by
            // both move branches.
            double parBoreDiameter = _InterpretationData.GetVariableValue(Translate.Translation(18918), EmbeddedDataReader.GetDouble(123788));
            double parSurfaceWear = _InterpretationData.GetVariableValue(Translate.Translation(12141), EmbeddedDataReader.GetDouble(123796));

            // The explicit int cast truncates any fractional part of the parameter value, for
            // example 2.7 becomes 2.
            int parDwell = (int)_InterpretationData.GetMachineParameter(EmbeddedDataReader.GetInt(123804), EmbeddedDataReader.GetDouble(123808), (EmbeddedDataReader.GetInt(123816) != 0), (EmbeddedDataReader.GetInt(123820) != 0));
            int parFeedMode = (int)_InterpretationData.GetMachineParameter(EmbeddedDataReader.GetInt(123824), EmbeddedDataReader.GetDouble(123828), (EmbeddedDataReader.GetInt(123836) != 0), (EmbeddedDataReader.GetInt(123840) != 0));

            //Establecemos el tiempo de dwell
            var parSetDwell = new ToolSetFunction();
            parSetDwell.CodeElement = this.CodeElement;
            parSetDwell.Dwell = new FunctionParameter<int>(Translate.Translation(1480), parDwell, null);
            parSetDwell.FeedMode = new FunctionParameter<int>(Translate.Translation(9000), parFeedMode, null);

            // SelectMany flattens the blocks of every result the tool-set function returns. They
            // are appended before any move, so they come first in the output. Only action blocks
            // are taken from these results.
            foreach (var parBlock in parSetDwell.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
            {
                parFunctionResult.ActionBlocks.Add(parBlock);
            }

            //Establecemos la alimentación de avance
            if (_InterpretationData.HasWorkpiece(_InterpretationData.CurrentWorkpiece(), (EnumAxisDirection)EmbeddedDataReader.GetInt(123844)) != null)
            {
                // With a feed rate, the move runs as SetFeedModeLengthByTime, then a linear move,
                // then SetFeedModeLengthByRotation. Without one, a single rapid move to the same
                // offset is used and the feed mode is not touched.
                if (this.PositionFeedRate.HasValue)
                {
                    //Hacia delante
                    var parFeedMoveForward = new SetFeedModeLengthByTime();
                    // Each sub-function shares this function's code element, so its blocks and
                    // errors point at the same source location.
                    parFeedMoveForward.CodeElement = this.CodeElement;

                    foreach (var parBlock in parFeedMoveForward.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
                    {
                        parFunctionResult.ActionBlocks.Add(parBlock);
                    }

                    var parMoveForward = new NormalLinearMove();
                    parMoveForward.CodeElement = this.CodeElement;

                    //Añadimos parámetro de avance
                    parMoveForward.FeedRate = new FunctionParameter<double>(Translate.Translation(8338), this.GetFunctionParameterValue<double>(this.PositionFeedRate, _InterpretationData, parFunctionResult), null);

                    //Añadimos parámetro en Z
                    parMoveForward.FunctionParameters.Add(Translate.Translation(3165), new FunctionParameter<double>(Translate.Translation(3165), -(parBoreDiameter + parSurfaceWear) * this.InversingFactor, null));

                    //Interpretamos el movimiento
                    var parMoveResults = parMoveForward.Interprete(_InterpretationData).ToList();
                    // The move's results are materialised once with ToList, so both loops read the
                    // same results without interpreting the move twice.
                    foreach (var parBlock in parMoveResults.SelectMany(r => r.ActionBlocks))
                    {
                        parFunctionResult.ActionBlocks.Add(parBlock);
                    }
                    // Errors from the move are copied into this result so a failing move is
                    // reported against this function.
                    foreach (var parError in parMoveResults.SelectMany(r => r.Exceptions))
                    {
                        parFunctionResult.Exceptions.Add(parError);
                    }

                    //Establecemos la alimentación antigua hacia arriba
                    var parFeedModeUP = new SetFeedModeLengthByRotation();
                    // Restores the length-by-rotation feed mode after the move, so code that
                    // follows does not inherit the length-by-time mode.
                    parFeedModeUP.CodeElement = this.CodeElement;

                    //Interpretamos el movimiento
                    foreach (var parBlock in parFeedModeUP.Interprete(_InterpretationData).SelectMany(r => r.ActionBlocks))
                    {
                        parFunctionResult.ActionBlocks.Add(parBlock);
                    }
                }
                else
                {
                    // Offset example: values of 10 and 0.5 with an InversingFactor of 1 give a
                    // target of -(10 + 0.5) * 1 = -10.5. A factor of -1 gives 10.5.
                    var parMoveUp = new RapidMoveFunction();
                    parMoveUp.CodeElement = this.CodeElement;

                    //Añadimos parámetro en Z
                    parMoveUp.FunctionParameters.Add(
                        Translate.Translation(3165),
                        new FunctionParameter<double>(
                            Translate.Translation(3165),
                            -(parBoreDiameter + parSurfaceWear) * this.InversingFactor, null));

                    //Interpretamos el movimiento
                    var parMoveUpResults = parMoveUp.Interprete(_InterpretationData).ToList();
                    foreach (var parBlock in parMoveUpResults.SelectMany(r => r.ActionBlocks))
                    {
                        parFunctionResult.ActionBlocks.Add(parBlock);
                    }
                    // Only the rapid move's exceptions are collected here, matching the feed-rate
                    // branch.
                    foreach (var parError in parMoveUpResults.SelectMany(r => r.Exceptions))
                    {
                        parFunctionResult.Exceptions.Add(parError);
                    }
                }
            }
            else
            {
                // When the workpiece check fails, no move is emitted. The tool-set blocks added
                // earlier stay in the result, alongside this exception.
                var parException = new InterpreterException(Translate.Translation(13324), null);
                parException.CodeElement = this.CodeElement;
                parFunctionResult.Exceptions.Add(parException);
            }

            //Establecemos el estado final
            parFunctionResult.SetFinalStatus(_InterpretationData.GetStatus());

            // The final status has already been set, so the caller receives the status both before
            // and after all sub-functions.
            return parResults;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance runs the constructor again, so InversingFactor is reloaded before
            // Initialize binds the code element.
            var parTerm = new PositionCutting();
            parTerm.Initialize(_FunctionCodeElement);
            return parTerm;
        }
    }
}
