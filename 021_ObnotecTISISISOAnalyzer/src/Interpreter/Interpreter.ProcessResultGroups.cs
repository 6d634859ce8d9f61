/*
 * Checks grouped interpreter results for multiple-pass chip removal and, when a group passes every
 * check, plans its chamfer moves. Each group whose size exceeds a threshold from the embedded data
 * reader has its chip-removal parameters read from the line of its last result. Both axes must be
 * present and the first linear movement must be in an accepted position. A direction flag is then
 * chosen, ranges are collected and validated, and chamfer moves are built while passes remain. Any
 * failed check adds an InterpreterException to this.Exceptions and returns from the method, so
 * later groups are not processed.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    public partial class Interpreter
    {
        private void ProcessResultGroups(System.Collections.Generic.List<Data.Results.InterpreterResult> results, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Data.Results.InterpreterResult>> resultGroups)
        {
            // Groups are processed only when their count exceeds an integer from the embedded data
            // reader.
            if (resultGroups.Count > Singletons.EmbeddedDataReader.GetInt(84068))
            {
                foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<Data.Results.InterpreterResult>> current in resultGroups)
                {
                    if (current.Value.Count > Singletons.EmbeddedDataReader.GetInt(84072))
                    {
                        // This is a direct cast, so a parameters object of any other type throws
                        // InvalidCastException instead of being skipped.
                        Obnotec.ISIS.ISOAnalyzer.Data.ChipsRemovalParameters chipsRemovalParameters = (Obnotec.ISIS.ISOAnalyzer.Data.ChipsRemovalParameters)this.GetParameters(current.Value.Last<Data.Results.InterpreterResult>().Line);
                        // Axis checks run only when the collected axis actions exceed a threshold
                        // from the embedded data reader.
                        if (chipsRemovalParameters.Axes.Count > Singletons.EmbeddedDataReader.GetInt(84076))
                        {
                            // A missing first axis is reported with the axis name as the message
                            // argument, at the line of the first Movement among the axis actions;
                            // First throws if there is none.
                            if (!chipsRemovalParameters.HasFirstAxis)
                            {
                                List<object> list = new List<object>();
                                list.Add(chipsRemovalParameters.FirstAxisName);
                                List<object> list2 = list;
                                List<Exceptions.InterpreterException> exceptions = this.Exceptions;
                                Exceptions.InterpreterException item = new Exceptions.InterpreterException(Labels.MULTIPLE_PASSES_CHIPREMOVAL_AXIS_NULL, list2.ToArray(), new int?(chipsRemovalParameters.Axes.First((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction action) => action is Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement).Line));
                                exceptions.Add(item);
                                return;
                            }
                            // A missing second axis is reported at the line of the last axis
                            // action.
                            if (!chipsRemovalParameters.HasSecondAxis)
                            {
                                List<object> list3 = new List<object>();
                                list3.Add(chipsRemovalParameters.SecondAxisName);
                                List<object> list4 = list3;
                                List<Exceptions.InterpreterException> exceptions2 = this.Exceptions;
                                Exceptions.InterpreterException item2 = new Exceptions.InterpreterException(Labels.MULTIPLE_PASSES_CHIPREMOVAL_AXIS_NULL, list4.ToArray(), new int?(chipsRemovalParameters.Axes.Last<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction>().Line));
                                exceptions2.Add(item2);
                                return;
                            }
                            Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis axis;
                            Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis axis2;
                            // When TryGetChipsRemovalAxes returns true, the method ends here. The
                            // steps below run only on a false result, using whatever the call
                            // placed in axis and axis2.
                            if (this.TryGetChipsRemovalAxes(chipsRemovalParameters, out axis, out axis2))
                            {
                                return;
                            }
                            // The as-cast gives null when no Movement exists, and then nothing
                            // further is done for this group.
                            Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement firstLinearMovement = chipsRemovalParameters.Axes.FirstOrDefault((Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction action) => action is Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement) as Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement;
                            if (firstLinearMovement != null)
                            {
                                bool flag;
                                // A revolver-position change expects the first movement to go to
                                // axis2, the second axis. Any other reason expects it to go to
                                // axis, the first axis. Both branches choose the flag by
                                // destination count in the same way.
                                if (chipsRemovalParameters.RemoveReason == Enumerations.ChipsRemovalReason.ChangeRevolverPostion)
                                {
                                    // A matching count whose first destination is the expected
                                    // axis sets the flag from one embedded integer, read as true
                                    // when nonzero.
                                    if (firstLinearMovement.Destination.Count == Singletons.EmbeddedDataReader.GetInt(84080) && firstLinearMovement.Destination[Singletons.EmbeddedDataReader.GetInt(84084)].Axis == axis2)
                                    {
                                        flag = Singletons.EmbeddedDataReader.GetInt(84088) != 0;
                                    }
                                    else if (firstLinearMovement.Destination.Count == Singletons.EmbeddedDataReader.GetInt(84092))
                                    {
                                        List<Exceptions.InterpreterException> exceptions3 = this.Exceptions;
                                        Exceptions.InterpreterException item3 = new Exceptions.InterpreterException(Labels.MULTIPLE_PASSES_CHIPREMOVAL_FIRSTLINEARMOVEMENT_WRONG_POSITION, null, new int?(chipsRemovalParameters.Axes.Last<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction>().Line));
                                        exceptions3.Add(item3);
                                        return;
                                    }
                                    else
                                    {
                                        // Every other destination shape sets the flag from a
                                        // separate embedded integer.
                                        flag = Singletons.EmbeddedDataReader.GetInt(84096) != 0;
                                    }
                                }
                                else
                                {
                                    if (firstLinearMovement.Destination.Count == Singletons.EmbeddedDataReader.GetInt(84100) && firstLinearMovement.Destination[Singletons.EmbeddedDataReader.GetInt(84104)].Axis == axis)
                                    {
                                        flag = Singletons.EmbeddedDataReader.GetInt(84108) != 0;
                                    }
                                    else if (firstLinearMovement.Destination.Count == Singletons.EmbeddedDataReader.GetInt(84112))
                                    {
                                        List<Exceptions.InterpreterException> exceptions4 = this.Exceptions;
                                        Exceptions.InterpreterException item4 = new Exceptions.InterpreterException(Labels.MULTIPLE_PASSES_CHIPREMOVAL_FIRSTLINEARMOVEMENT_WRONG_POSITION, null, new int?(chipsRemovalParameters.Axes.Last<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction>().Line));
                                        exceptions4.Add(item4);
                                        return;
                                    }
                                    else
                                    {
                                        flag = Singletons.EmbeddedDataReader.GetInt(84116) != 0;
                                    }
                                }
                                // The collected ranges are pairs of doubles. The same list is
                                // passed to both the bounds check and the chamfer builder.
                                System.Collections.Generic.List<System.Tuple<double, double>> ys = this.CollectAxisRanges(chipsRemovalParameters, axis, axis2);
                                // Bounds problems are handled inside ValidateRangeBounds. Nothing
                                // returned here stops the steps that follow.
                                this.ValidateRangeBounds(flag, ys, axis, axis2, chipsRemovalParameters);
                                // Chamfer moves are built only when the pass count exceeds a
                                // threshold from the embedded data reader and not all passes are
                                // done. For example, with 3 passes and 1 completed, moves are
                                // built; with 3 and 3, they are not.
                                if (chipsRemovalParameters.NumberOfPasses > Singletons.EmbeddedDataReader.GetDouble(84120))
                                {
                                    if (chipsRemovalParameters.NumberOfPasses > chipsRemovalParameters.CompletedPasses)
                                    {
                                        this.BuildChamferMoves(current.Value, chipsRemovalParameters, ys, axis, axis2, flag);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
