/*
 * Interprets a left or right tool compensation command for the current channel and builds a single
 * result. A tool number of 60 or more also runs a tool selection. Switching on from NONE emits a
 * rapid move and sets the machine-side compensation, swapping LC and RC for an inverted direction.
 * Problems are recorded as load exceptions, and the programmed side is always stored in the
 * channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    public abstract partial class ToolCompensationFunctionBase : SimpleFunction
    {
        #region Properties

        public int ToolNumber { get; set; }

        public int GeomNumber { get; set; }

        public EnumToolCompensation ToolCompensation { get; set; }

        public bool WithFeedAdaptation { get; set; }

        #endregion

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Assumes the current channel key is present in Channels; all later channel reads and
            // writes go through this object.
            InterpretationDataChannel InterpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.CurrentChannel).Value;

            List<InterpreterResult> lstInterpreterResult = new List<InterpreterResult>();
            InterpreterResult ires = new InterpreterResult();
            ires.Function = this;
            // The snapshot taken before any change pairs with the final snapshot taken at the end,
            // so the result records the state before and after.
            ires.BackupInterpretationData(_InterpretationData.ShallowCopy());

            // For tool numbers from 60 upward, the command also acts as a tool selection, which
            // runs through ToolSetFunction with the same tokens.
            if (ToolNumber >= 60)
            {
                ToolSetFunction ToolCommand = new ToolSetFunction();
                ToolCommand.InitializeTokenCollection(this.TokenCollection);
                ToolCommand.ToolParameter = new DoubleNumericParameter("D", this.ToolNumber, null);
                // A geometry number of zero or less falls back to 1; for example, ToolNumber 62
                // with GeomNumber 0 gives D62 H1.
                ToolCommand.GeomParameter = new DoubleNumericParameter("H", (this.GeomNumber > 0) ? this.GeomNumber : 1, null);

                // The tool is only held when compensation is already active in the channel, and
                // the hold follows the feedrate adaptation setting.
                if (InterpretationDataChannel.ToolCompensation != EnumToolCompensation.NONE)
                {
                    ToolCommand.SetHoldToolState(ToolCompensationFeedrateAdaptation != 0);
                }

                IEnumerable<InterpreterResult> ToolResults = ToolCommand.Interprete(_InterpretationData);
                // The results are materialized once, so both loops below read the same results and
                // the tool interpretation does not run again.
                IList<InterpreterResult> lstToolResults = ToolResults as IList<InterpreterResult> ?? ToolResults.ToList();
                foreach (var action in lstToolResults.SelectMany(_Result => _Result.ActionBlocks))
                {
                    ires.ActionBlocks.Add(action);
                }

                // Load and execution exceptions from the tool selection are merged into this
                // single result.
                foreach (var reschild in lstToolResults)
                {
                    foreach (var exc in reschild.LoadException)
                    {
                        ires.LoadException.Add(exc);
                    }

                    foreach (var exc in reschild.ExecutionException)
                    {
                        ires.ExecutionException.Add(exc);
                    }
                }
            }

            // Turning compensation on from NONE requires a direction; without one, a load
            // exception is recorded and no move is generated.
            if (InterpretationDataChannel.ToolCompensation == EnumToolCompensation.NONE)
            {
                if (GetLayerWithDirection(_InterpretationData, out var Axis))
                {
                    RapidMoveFunction RapidCommand = new RapidMoveFunction();
                    RapidCommand.InitializeTokenCollection(this.TokenCollection);
                    // Only the direction axis (the tuple's first item) is set, to 0.0, in the
                    // rapid move.
                    RapidCommand.MovementDictionary[Axis.Item1.Name] = new DoubleNumericParameter(Axis.Item1.Name, 0.0, null);
                    foreach (var action in RapidCommand.Interprete(_InterpretationData).SelectMany(_Result => _Result.ActionBlocks))
                    {
                        ires.ActionBlocks.Add(action);
                    }

                    bool IsInverted = IsInvertedDirection(_InterpretationData);
                    EnumToolCompensation enumToolCompensation = ToolCompensation;
                    if (IsInverted)
                    {
                        if (ToolCompensation != EnumToolCompensation.NONE)
                        {
                            // An inverted direction swaps the sides: LC becomes RC and RC becomes
                            // LC. NONE stays NONE.
                            enumToolCompensation = ((ToolCompensation != EnumToolCompensation.RC) ? EnumToolCompensation.RC : EnumToolCompensation.LC);
                        }
                    }

                    // The machine-side compensation is stored separately from the programmed side
                    // set below and can differ from it when the direction is inverted.
                    InterpretationDataChannel.MachineToolCompensation = enumToolCompensation;
                }
                else
                {
                    List<InterpreterException> lstExceptions = ires.LoadException;
                    InterpreterException item = new InterpreterException(Resources.DBTools.NotExistADirectionForCompensation, null)
                    {
                        TokenCollection = this.TokenCollection
                    };
                    lstExceptions.Add(item);
                }
            }
            else if (InterpretationDataChannel.ToolCompensation != ToolCompensation)
            {
                // Changing directly between sides while compensation is active only warns when the
                // current tool is a default one; the change still takes effect.
                if (_InterpretationData.CurrentTool.IsDefault)
                {
                    List<InterpreterException> lstExceptions2 = ires.LoadException;
                    InterpreterException item2 = new InterpreterException(Resources.DBTools.NotSetToolUsingDefaultValues, null)
                    {
                        TokenCollection = this.TokenCollection
                    };
                    lstExceptions2.Add(item2);
                }
            }

            // The programmed side is stored even when exceptions were recorded above.
            InterpretationDataChannel.ToolCompensation = ToolCompensation;
            ires.SetFinalInterpretationData(_InterpretationData.ShallowCopy());
            lstInterpreterResult.Add(ires);
            return lstInterpreterResult;
        }
    }
}
