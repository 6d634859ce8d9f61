/*
 * Builds the machine blocks for a chip-removal cycle and inserts them into one result of the
 * tool-staging list. It collects the cycle's movements and turns each into an offset vector on the
 * two axes. It then inserts an approach rapid and a series of passes: a step, an optional chamfer
 * cut along a crossed vector, a retract and a return rapid. Last, it replays the profile as a
 * start rapid, one move per movement and an end rapid. Every block goes in at one shared,
 * advancing insertIndex, and the loops read the axis registers in interpretationDataGeneral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Chamfer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using MoveParameter = Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    public partial class Interpreter
    {
        /// <summary>
        /// Works on the turningDiameter axis as the first axis and slideDepthAxis as the second, in
        /// every vector, register and parameter below. When forcedEndOfChamfer is true, each
        /// retract keeps its incremental distances. It never snaps the retract to the end of a
        /// crossed vector.
        /// </summary>
        private void BuildChamferMoves(List<InterpreterResult> toolStagingResult, ChipsRemovalParameters chipRemovalData,
            List<Tuple<double, double>> wheelDiameters, Axis turningDiameter, Axis slideDepthAxis, bool forcedEndOfChamfer)
        {
            // The ?. operator gives null for an empty list, and the whole method body then does
            // nothing. The indexer on the next line still runs first, so the list needs an entry
            // at that index.
            InterpretationDataGeneral interpretationDataGeneral = toolStagingResult.FirstOrDefault()?.GetData();
            // Every block generated below is inserted into this one result's ActionBlocks.
            InterpreterResult result = toolStagingResult[EmbeddedDataReader.ReadInt32(84128)];

            if (interpretationDataGeneral != null)
            {
                List<Vector2D> chamferVectors = new List<Vector2D>();
                List<Movement> movementList = new List<Movement>();
                // Both signs come from embedded values chosen by each axis's IsInverted flag. The
                // offsets below divide by these signs, and the absolute targets multiply by them.
                int firstAxisSign = turningDiameter.IsInverted ? EmbeddedDataReader.ReadInt32(84136) : EmbeddedDataReader.ReadInt32(84132);
                int secondAxisSign = slideDepthAxis.IsInverted ? EmbeddedDataReader.ReadInt32(84144) : EmbeddedDataReader.ReadInt32(84140);

                // Only the Movement actions are kept. Other machine actions add no vector.
                foreach (MachineAction action in chipRemovalData.Actions)
                {
                    if (action is Movement actionMovement)
                    {
                        movementList.Add(actionMovement);
                    }
                }

                // Gives one vector per movement that has a segment on both axes. Any movement
                // without both is left out, so list positions need not match movement positions.
                foreach (Movement movement in movementList)
                {
                    AxisSegment firstAxisSegment = FindAxisSegment(movement, turningDiameter.Direction);
                    AxisSegment secondAxisSegment = FindAxisSegment(movement, slideDepthAxis.Direction);

                    if (firstAxisSegment != null && secondAxisSegment != null)
                    {
                        Vector2D currentChamferVector = new Vector2D();
                        // Point is the segment start shifted by the tool offset on each axis.
                        // Example: a start of 10 with ToolSpeedZ 2 gives 10 + 2 / firstAxisSign on
                        // the first coordinate.
                        currentChamferVector.Point = new Point(firstAxisSegment.Start.Value + chipRemovalData.ToolSpeedZ / firstAxisSign, secondAxisSegment.Start.Value + chipRemovalData.ToolSpeedX / secondAxisSign);
                        // Vector holds the segment end with the same offsets, so later code treats
                        // Point and Vector as a start and an end point, not a direction.
                        currentChamferVector.Vector = new Vector(firstAxisSegment.End.Value + chipRemovalData.ToolSpeedZ / firstAxisSign, secondAxisSegment.End.Value + chipRemovalData.ToolSpeedX / secondAxisSign);
                        chamferVectors.Add(currentChamferVector);
                    }
                }

                // Math.Sign gives -1, 0 or 1. Example: ToolSpeedZ -0.5 gives -1. A zero offset
                // would leave the pass direction unset, so an embedded value replaces it.
                int firstStepSign = Math.Sign(chipRemovalData.ToolSpeedZ);
                if (firstStepSign == 0)
                {
                    firstStepSign = EmbeddedDataReader.ReadInt32(84148);
                }
                int secondStepSign = Math.Sign(chipRemovalData.ToolSpeedX);
                if (secondStepSign == 0)
                {
                    secondStepSign = EmbeddedDataReader.ReadInt32(84152);
                }
                // Each insert below adds to insertIndex, so the blocks keep the order they were
                // generated in.
                int insertIndex = EmbeddedDataReader.ReadInt32(84156);

                // The corners are picked from chamferVectors by embedded indexes. If no movement
                // gave a vector, the list is empty and these indexers throw
                // ArgumentOutOfRangeException.
                double chamferStartX = chamferVectors[EmbeddedDataReader.ReadInt32(84160)].Point.X;
                Point chamferStartPoint = new Point(chamferStartX, chamferVectors[EmbeddedDataReader.ReadInt32(84164)].Point.Y);
                double chamferEndX = chamferVectors[EmbeddedDataReader.ReadInt32(84168)].Vector.X;
                Point chamferEndPoint = new Point(chamferEndX, chamferVectors[EmbeddedDataReader.ReadInt32(84172)].Vector.Y);

                // The approach rapid moves incrementally by the two tool offsets. It sets nothing
                // on the absolute axes.
                RapidMoveFunction approachMove = new RapidMoveFunction();
                approachMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84176)].Tool.Slide;
                approachMove.Parameters[turningDiameter.IncrementalName] = new MoveParameter(turningDiameter.IncrementalName, chipRemovalData.ToolSpeedZ, null);
                approachMove.Parameters[slideDepthAxis.IncrementalName] = new MoveParameter(slideDepthAxis.IncrementalName, chipRemovalData.ToolSpeedX, null);
                // SelectMany flattens the blocks from every result that GenerateInterpretation
                // returns. Each is then inserted in turn at the advancing index.
                foreach (ActionBlock actionBlock in approachMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                {
                    result.ActionBlocks.Insert(insertIndex, actionBlock);
                    insertIndex += EmbeddedDataReader.ReadInt32(84180);
                }

                // With chamfer enabled, the passes advance along the second (depth) axis until
                // they reach the end point's Y. Otherwise the else branch advances along the first
                // axis toward the end point's X.
                if (chipRemovalData.IsChamferEnabled)
                {
                    // currentLimit starts at the start corner. It moves after every pass and is
                    // the only thing that ends the while loop.
                    Point currentLimit = new Point(chamferStartPoint.X, chamferStartPoint.Y);
                    // This is read once, before any pass is generated. Every return rapid in this
                    // loop goes back to this first-axis position.
                    double firstAxisReturn = interpretationDataGeneral.FindAxisRegister(turningDiameter.GetKey()).Position.Current;

                    // secondStepSign is compared with embedded thresholds to choose the test. One
                    // direction keeps looping while the end Y is below the limit, and the other
                    // while it is above. If the register never moves past the end, the limit stays
                    // put and the loop keeps going.
                    while (secondStepSign >= EmbeddedDataReader.ReadInt32(84296) && chamferEndPoint.Y < currentLimit.Y
                        || secondStepSign < EmbeddedDataReader.ReadInt32(84300) && chamferEndPoint.Y > currentLimit.Y)
                    {
                        NormalLinearMove stepMove = new NormalLinearMove();
                        stepMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84184)].Tool.Slide;
                        stepMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                        if (chipRemovalData.IsChamferEnabled)
                        {
                            // The step is an incremental move on the depth axis. Its size is an
                            // embedded multiplier times the step direction, RapidFactor and the
                            // axis sign.
                            stepMove.Parameters[slideDepthAxis.IncrementalName] = new MoveParameter(slideDepthAxis.IncrementalName, EmbeddedDataReader.ReadInt32(84188) * secondStepSign * chipRemovalData.RapidFactor * secondAxisSign, null);
                        }
                        foreach (ActionBlock actionBlock in stepMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                        {
                            result.ActionBlocks.Insert(insertIndex, actionBlock);
                            insertIndex += EmbeddedDataReader.ReadInt32(84192);
                        }

                        // The register is read after the step move was generated. Any position
                        // update made by GenerateInterpretation is therefore part of the search
                        // below.
                        AxisRegister secondRegister = interpretationDataGeneral.FindAxisRegister(slideDepthAxis.GetKey());
                        // FirstOrDefault takes the first vector, in movement order, whose end Y is
                        // at or below the current depth. When the sign test below holds, the
                        // search is redone with at or above. If nothing matches, the chamfer cut
                        // and the return rapid are skipped.
                        Vector2D crossedVector = chamferVectors.FirstOrDefault(v => v.Vector.Y <= secondRegister.Position.Current);
                        if (secondStepSign < EmbeddedDataReader.ReadInt32(84196))
                        {
                            crossedVector = chamferVectors.FirstOrDefault(v => v.Vector.Y >= secondRegister.Position.Current);
                        }
                        // This embedded default stays in place only when no vector is crossed.
                        // Every later use of chamferAngle sits inside a crossedVector null check
                        // that first replaces it with the vector's Angle.
                        double chamferAngle = EmbeddedDataReader.ReadDouble(84200);

                        if (crossedVector != null)
                        {
                            NormalLinearMove chamferMove = new NormalLinearMove();
                            chamferMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84216)].Tool.Slide;
                            chamferMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                            chamferAngle = crossedVector.Angle;
                            double chamferTarget;
                            // When the angle lies within an embedded tolerance of an embedded
                            // reference value, the target is just the vector's start X. That skips
                            // the division by chamferAngle.Invert() below.
                            if (!(Math.Abs(chamferAngle - EmbeddedDataReader.ReadDouble(84220)) < EmbeddedDataReader.ReadDouble(84228)))
                            {
                                // Finds where the current depth meets the crossed vector on the
                                // first axis. Example: position 5, Point.Y 3, Invert() giving 2
                                // and Point.X 1 give (5 - 3) / 2 + 1 = 2.
                                chamferTarget = (secondRegister.Position.Current - crossedVector.Point.Y) / chamferAngle.Invert() + crossedVector.Point.X;
                            }
                            else
                            {
                                chamferTarget = crossedVector.Point.X;
                            }
                            // The chamfer cut uses the absolute axis name, so the target is a
                            // position (scaled by the axis sign) rather than a distance.
                            chamferMove.Parameters[turningDiameter.Name] = new MoveParameter(turningDiameter.Name, chamferTarget * firstAxisSign, null);
                            foreach (ActionBlock actionBlock in chamferMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                            {
                                result.ActionBlocks.Insert(insertIndex, actionBlock);
                                insertIndex += EmbeddedDataReader.ReadInt32(84236);
                            }
                        }

                        // The retract starts as an incremental move of RetractDistance on each
                        // axis, in the two step directions.
                        NormalLinearMove retractMove = new NormalLinearMove();
                        retractMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84240)].Tool.Slide;
                        retractMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                        double firstRetract = firstStepSign * chipRemovalData.RetractDistance;
                        double secondRetract = secondStepSign * chipRemovalData.RetractDistance;
                        string firstAxisName = turningDiameter.IncrementalName;
                        string secondAxisName = slideDepthAxis.IncrementalName;
                        // The angle-scaled factor and the snap to the vector end apply only when a
                        // vector was crossed and the end of chamfer is not forced.
                        if (crossedVector != null && !forcedEndOfChamfer)
                        {
                            // An angle near the embedded reference gets a fixed embedded factor.
                            // Any other angle gets an embedded value divided by Invert(), times
                            // firstStepSign. Only the first-axis retract is scaled.
                            double retractFactor = Math.Abs(chamferAngle - EmbeddedDataReader.ReadDouble(84252)) < EmbeddedDataReader.ReadDouble(84260)
                                ? EmbeddedDataReader.ReadDouble(84276)
                                : EmbeddedDataReader.ReadDouble(84268) / chamferAngle.Invert() * firstStepSign;
                            firstRetract *= retractFactor;
                            AxisRegister firstRegister = interpretationDataGeneral.FindAxisRegister(turningDiameter.GetKey());
                            secondRegister = interpretationDataGeneral.FindAxisRegister(slideDepthAxis.GetKey());
                            // Both distances run from the current register positions to the
                            // crossed vector's end point. Both registers are looked up again after
                            // the chamfer cut was generated.
                            double firstDistance = firstRegister.Position.Current - crossedVector.Vector.X;
                            double secondDistance = secondRegister.Position.Current - crossedVector.Vector.Y;
                            // Compares the distance left to the vector end with the length of the
                            // retract. Example: distances 3 and 4 give 5. Retracts of 1 and 1 give
                            // about 1.41, so the incremental retract is kept.
                            if (Math.Sqrt(firstDistance * firstDistance + secondDistance * secondDistance) < Math.Sqrt(firstRetract * firstRetract + secondRetract * secondRetract))
                            {
                                // When the vector end is nearer than the retract, the retract goes
                                // straight to that end. It switches to absolute axis names so the
                                // values are read as positions.
                                firstRetract = crossedVector.Vector.X;
                                secondRetract = crossedVector.Vector.Y;
                                firstAxisName = turningDiameter.Name;
                                secondAxisName = slideDepthAxis.Name;
                            }
                        }
                        // The sign is applied to the incremental and the absolute values alike.
                        retractMove.Parameters[firstAxisName] = new MoveParameter(firstAxisName, firstRetract * firstAxisSign, null);
                        retractMove.Parameters[secondAxisName] = new MoveParameter(secondAxisName, secondRetract * secondAxisSign, null);
                        foreach (ActionBlock actionBlock in retractMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                        {
                            result.ActionBlocks.Insert(insertIndex, actionBlock);
                            insertIndex += EmbeddedDataReader.ReadInt32(84284);
                        }

                        // The return rapid runs only after a chamfer cut. It moves only the first
                        // axis, back to the position saved before the loop.
                        if (crossedVector != null)
                        {
                            RapidMoveFunction returnMove = new RapidMoveFunction();
                            returnMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84288)].Tool.Slide;
                            returnMove.Parameters[turningDiameter.Name] = new MoveParameter(turningDiameter.Name, firstAxisReturn * firstAxisSign, null);
                            foreach (ActionBlock actionBlock in returnMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                            {
                                result.ActionBlocks.Insert(insertIndex, actionBlock);
                                insertIndex += EmbeddedDataReader.ReadInt32(84292);
                            }
                        }

                        // The next limit is the current depth less one RapidFactor in the step
                        // direction. Example: depth 20, step sign 1 and RapidFactor 0.5 give 19.5.
                        // The loop test then compares this with the end point's Y.
                        currentLimit.Y = interpretationDataGeneral.FindAxisRegister(slideDepthAxis.GetKey()).Position.Current - secondStepSign * chipRemovalData.RapidFactor;
                    }
                }
                else
                {
                    // Mirrors the branch above with the axes swapped. It steps on the first axis,
                    // cuts on the second and returns the second axis to its position before the
                    // loop.
                    Point currentLimit = new Point(chamferStartPoint.X, chamferStartPoint.Y);
                    double secondAxisReturn = interpretationDataGeneral.FindAxisRegister(slideDepthAxis.GetKey()).Position.Current;

                    // The loop ends once currentLimit.X passes chamferEndPoint.X in the step
                    // direction. The direction is chosen by comparing firstStepSign with embedded
                    // thresholds.
                    while (firstStepSign >= EmbeddedDataReader.ReadInt32(84424) && chamferEndPoint.X < currentLimit.X
                        || firstStepSign < EmbeddedDataReader.ReadInt32(84428) && chamferEndPoint.X > currentLimit.X)
                    {
                        NormalLinearMove stepMove = new NormalLinearMove();
                        stepMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84304)].Tool.Slide;
                        stepMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                        // Unlike the other branch, this step is not guarded by a second
                        // IsChamferEnabled check and is always added.
                        stepMove.Parameters[turningDiameter.IncrementalName] = new MoveParameter(turningDiameter.IncrementalName, EmbeddedDataReader.ReadInt32(84308) * firstStepSign * chipRemovalData.RapidFactor * firstAxisSign, null);
                        foreach (ActionBlock actionBlock in stepMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                        {
                            result.ActionBlocks.Insert(insertIndex, actionBlock);
                            insertIndex += EmbeddedDataReader.ReadInt32(84312);
                        }

                        AxisRegister firstRegister = interpretationDataGeneral.FindAxisRegister(turningDiameter.GetKey());
                        // Searches by end X against the first-axis register. The search direction
                        // flips on the same kind of sign test as the depth branch.
                        Vector2D crossedVector = chamferVectors.FirstOrDefault(v => v.Vector.X <= firstRegister.Position.Current);
                        if (firstStepSign < EmbeddedDataReader.ReadInt32(84316))
                        {
                            crossedVector = chamferVectors.FirstOrDefault(v => v.Vector.X >= firstRegister.Position.Current);
                        }
                        double chamferAngle = EmbeddedDataReader.ReadDouble(84320);

                        if (crossedVector != null)
                        {
                            NormalLinearMove chamferMove = new NormalLinearMove();
                            chamferMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84336)].Tool.Slide;
                            chamferMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                            chamferAngle = crossedVector.Angle;
                            double chamferTarget;
                            // Besides the tolerance test, an exact match with a further embedded
                            // angle also falls back to the vector's start Y.
                            if (!(Math.Abs(chamferAngle - EmbeddedDataReader.ReadDouble(84340)) < EmbeddedDataReader.ReadDouble(84348))
                                && chamferAngle != EmbeddedDataReader.ReadDouble(84356))
                            {
                                // Multiplies by Invert() where the other branch divides. Example:
                                // position 8, Point.X 6, Invert() giving 0.5 and Point.Y 1 give (8
                                // - 6) * 0.5 + 1 = 2.
                                chamferTarget = (firstRegister.Position.Current - crossedVector.Point.X) * chamferAngle.Invert() + crossedVector.Point.Y;
                            }
                            else
                            {
                                chamferTarget = crossedVector.Point.Y;
                            }
                            // The absolute target on the depth axis is scaled by its sign.
                            chamferMove.Parameters[slideDepthAxis.Name] = new MoveParameter(slideDepthAxis.Name, chamferTarget * secondAxisSign, null);
                            foreach (ActionBlock actionBlock in chamferMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                            {
                                result.ActionBlocks.Insert(insertIndex, actionBlock);
                                insertIndex += EmbeddedDataReader.ReadInt32(84364);
                            }
                        }

                        NormalLinearMove retractMove = new NormalLinearMove();
                        retractMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84368)].Tool.Slide;
                        retractMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                        double firstRetract = firstStepSign * chipRemovalData.RetractDistance;
                        double secondRetract = secondStepSign * chipRemovalData.RetractDistance;
                        string firstAxisName = turningDiameter.IncrementalName;
                        string secondAxisName = slideDepthAxis.IncrementalName;
                        if (crossedVector != null && !forcedEndOfChamfer)
                        {
                            // The factor here is Invert() times firstStepSign, with no embedded
                            // numerator. A near or exact match with the reference angles gives the
                            // embedded fixed factor instead.
                            double retractFactor = Math.Abs(chamferAngle - EmbeddedDataReader.ReadDouble(84380)) < EmbeddedDataReader.ReadDouble(84388) || chamferAngle == EmbeddedDataReader.ReadDouble(84396)
                                ? EmbeddedDataReader.ReadDouble(84404)
                                : chamferAngle.Invert() * firstStepSign;
                            // In this branch the second-axis retract is the one scaled, and the
                            // first stays at RetractDistance.
                            secondRetract *= retractFactor;
                            firstRegister = interpretationDataGeneral.FindAxisRegister(turningDiameter.GetKey());
                            AxisRegister secondRegister = interpretationDataGeneral.FindAxisRegister(slideDepthAxis.GetKey());
                            double firstDistance = firstRegister.Position.Current - crossedVector.Vector.X;
                            double secondDistance = secondRegister.Position.Current - crossedVector.Vector.Y;
                            // Uses the same nearest-end test as the depth branch: if the vector
                            // end is closer than the retract length, the retract snaps to it with
                            // absolute names.
                            if (Math.Sqrt(firstDistance * firstDistance + secondDistance * secondDistance) < Math.Sqrt(firstRetract * firstRetract + secondRetract * secondRetract))
                            {
                                firstRetract = crossedVector.Vector.X;
                                secondRetract = crossedVector.Vector.Y;
                                firstAxisName = turningDiameter.Name;
                                secondAxisName = slideDepthAxis.Name;
                            }
                        }
                        retractMove.Parameters[firstAxisName] = new MoveParameter(firstAxisName, firstRetract * firstAxisSign, null);
                        retractMove.Parameters[secondAxisName] = new MoveParameter(secondAxisName, secondRetract * secondAxisSign, null);
                        foreach (ActionBlock actionBlock in retractMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                        {
                            result.ActionBlocks.Insert(insertIndex, actionBlock);
                            insertIndex += EmbeddedDataReader.ReadInt32(84412);
                        }

                        if (crossedVector != null)
                        {
                            RapidMoveFunction returnMove = new RapidMoveFunction();
                            returnMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84416)].Tool.Slide;
                            // Returns the second axis to the position read before this loop
                            // started.
                            returnMove.Parameters[slideDepthAxis.Name] = new MoveParameter(slideDepthAxis.Name, secondAxisReturn * secondAxisSign, null);
                            foreach (ActionBlock actionBlock in returnMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                            {
                                result.ActionBlocks.Insert(insertIndex, actionBlock);
                                insertIndex += EmbeddedDataReader.ReadInt32(84420);
                            }
                        }

                        // Example: first-axis position 30, step sign -1 and RapidFactor 0.5 give a
                        // new limit of 30.5.
                        currentLimit.X = interpretationDataGeneral.FindAxisRegister(turningDiameter.GetKey()).Position.Current - firstStepSign * chipRemovalData.RapidFactor;
                    }
                }

                // The cast of FirstOrDefault gives null when the cycle has no movement, and the
                // whole profile replay is then skipped.
                Movement firstMovement = (Movement)chipRemovalData.Actions.FirstOrDefault(candidate => candidate is Movement);
                if (firstMovement != null)
                {
                    AxisSegment firstAxisSegment = FindAxisSegment(firstMovement, turningDiameter.Direction);
                    AxisSegment secondAxisSegment = FindAxisSegment(firstMovement, slideDepthAxis.Direction);

                    // The start rapid goes to the first movement's start, shifted by a wheel
                    // diameter entry and the tool offsets.
                    RapidMoveFunction startMove = new RapidMoveFunction();
                    startMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84432)].Tool.Slide;
                    // Clearing the parameters leaves only the axes whose segments exist on the
                    // start move.
                    startMove.Parameters.Clear();
                    if (firstAxisSegment != null)
                    {
                        // Both the start value and the wheel diameter Item1 are scaled by the sign
                        // before the offset is added. Example: start 10, Item1 2 and ToolSpeedZ 1
                        // give (10 + 2) * firstAxisSign + 1.
                        startMove.Parameters[turningDiameter.Name] = new MoveParameter(turningDiameter.Name, firstAxisSegment.Start.Value * firstAxisSign + wheelDiameters[EmbeddedDataReader.ReadInt32(84436)].Item1 * firstAxisSign + chipRemovalData.ToolSpeedZ, null);
                    }
                    if (secondAxisSegment != null)
                    {
                        startMove.Parameters[slideDepthAxis.Name] = new MoveParameter(slideDepthAxis.Name, secondAxisSegment.Start.Value * secondAxisSign + wheelDiameters[EmbeddedDataReader.ReadInt32(84440)].Item2 * secondAxisSign + chipRemovalData.ToolSpeedX, null);
                    }
                    foreach (ActionBlock actionBlock in startMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                    {
                        result.ActionBlocks.Insert(insertIndex, actionBlock);
                        insertIndex += EmbeddedDataReader.ReadInt32(84444);
                    }

                    // Replays each movement in order. Each one moves to its segment ends plus the
                    // tool offsets, using the same kind of function as the movement.
                    foreach (MachineAction action in chipRemovalData.Actions)
                    {
                        if (action is Movement movement)
                        {
                            // A movement without a segment on both axes makes one of these
                            // segments null, and that axis is then left out of the move.
                            firstAxisSegment = FindAxisSegment(movement, turningDiameter.Direction);
                            secondAxisSegment = FindAxisSegment(movement, slideDepthAxis.Direction);

                            // Movements whose Function is neither NormalLinearMove nor
                            // RapidMoveFunction add no block.
                            if (movement.Function is NormalLinearMove)
                            {
                                NormalLinearMove linearMove = new NormalLinearMove();
                                linearMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84448)].Tool.Slide;
                                linearMove.Parameters.Clear();
                                linearMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                                if (firstAxisSegment != null)
                                {
                                    // Absolute end position scaled by the sign, plus ToolSpeedZ
                                    // added unscaled.
                                    linearMove.Parameters[turningDiameter.Name] = new MoveParameter(turningDiameter.Name, firstAxisSegment.End.Value * firstAxisSign + chipRemovalData.ToolSpeedZ, null);
                                }
                                if (secondAxisSegment != null)
                                {
                                    linearMove.Parameters[slideDepthAxis.Name] = new MoveParameter(slideDepthAxis.Name, secondAxisSegment.End.Value * secondAxisSign + chipRemovalData.ToolSpeedX, null);
                                }
                                foreach (ActionBlock actionBlock in linearMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                                {
                                    result.ActionBlocks.Insert(insertIndex, actionBlock);
                                    insertIndex += EmbeddedDataReader.ReadInt32(84452);
                                }
                            }
                            else if (movement.Function is RapidMoveFunction)
                            {
                                RapidMoveFunction rapidMove = new RapidMoveFunction();
                                rapidMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84456)].Tool.Slide;
                                rapidMove.Parameters.Clear();
                                // The rapid replay also carries the feed parameter, which the
                                // approach and return rapids do not set.
                                rapidMove.Feed = new MoveParameter(StringResources.ReadString(8338), chipRemovalData.FeedRate, null);
                                if (firstAxisSegment != null)
                                {
                                    rapidMove.Parameters[turningDiameter.Name] = new MoveParameter(turningDiameter.Name, firstAxisSegment.End.Value * firstAxisSign + chipRemovalData.ToolSpeedZ, null);
                                }
                                if (secondAxisSegment != null)
                                {
                                    rapidMove.Parameters[slideDepthAxis.Name] = new MoveParameter(slideDepthAxis.Name, secondAxisSegment.End.Value * secondAxisSign + chipRemovalData.ToolSpeedX, null);
                                }
                                foreach (ActionBlock actionBlock in rapidMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                                {
                                    result.ActionBlocks.Insert(insertIndex, actionBlock);
                                    insertIndex += EmbeddedDataReader.ReadInt32(84460);
                                }
                            }
                        }
                    }

                    // The first movement's segments are found again because the loop above
                    // overwrote these variables.
                    firstAxisSegment = FindAxisSegment(firstMovement, turningDiameter.Direction);
                    secondAxisSegment = FindAxisSegment(firstMovement, slideDepthAxis.Direction);

                    // The end rapid returns to the first movement's start without the wheel
                    // diameter or tool offsets. It closes the inserted sequence at insertIndex.
                    RapidMoveFunction endMove = new RapidMoveFunction();
                    endMove.Slide = toolStagingResult[EmbeddedDataReader.ReadInt32(84464)].Tool.Slide;
                    endMove.Parameters.Clear();
                    if (firstAxisSegment != null)
                    {
                        endMove.Parameters[turningDiameter.Name] = new MoveParameter(turningDiameter.Name, firstAxisSegment.Start.Value * firstAxisSign, null);
                    }
                    if (secondAxisSegment != null)
                    {
                        endMove.Parameters[slideDepthAxis.Name] = new MoveParameter(slideDepthAxis.Name, secondAxisSegment.Start.Value * secondAxisSign, null);
                    }
                    foreach (ActionBlock actionBlock in endMove.GenerateInterpretation(interpretationDataGeneral).SelectMany(r => r.ActionBlocks))
                    {
                        result.ActionBlocks.Insert(insertIndex, actionBlock);
                        insertIndex += EmbeddedDataReader.ReadInt32(84468);
                    }
                }
            }
        }
    }
}
