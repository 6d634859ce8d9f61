/*
 * Rebuilds the dialog's plot data for the current operation from the program editor's analysed
 * program. RefreshFromResult finds the synchronization step matching the editor's active step and
 * walks its machine actions with a running time cursor. Movements whose program lines fall inside
 * the current operation are kept, each paired with its start time. It then fills a new Channel,
 * picks a graphic plane and, when the plane has no axes yet, orients them through
 * SetAxisDirections. Finally it marks segment axes active, stores the results in fields and the
 * plot control, and calls RefreshChannel.
 */
#region Namespaces

using ISOPlot2D;
using ISOTextEditor;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Threading;
using TISIS.Generator.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

#endregion Namespaces

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
   #region Classes

   /// <summary>
   /// Interaction logic for EditOperationDialog.xaml
   /// </summary>
   public partial class EditOperationDialog : TISISWindow, INotifyPropertyChanged
   {
      #region Methods

      private void RefreshFromResult(GeneratorResult GR = null)
      {
         if (programEditor.Program is not null)
         {
            GraphicPlane GP = plotControl.GraphicPlane;
            machineActions = new();
            var allActions = new System.Collections.Generic.List<MachineAction>();
            var movementSegments = new System.Collections.Generic.Dictionary<Movement, double>();
            var allMovements = new System.Collections.ObjectModel.ObservableCollection<Movement>();
            var allMovementsSegments = new System.Collections.ObjectModel.ObservableCollection<System.Tuple<Movement, double>>();
            var lastSynchroStep = programEditor.Program.SynchronizationSteps.LastOrDefault(x => x.IndexOfAnalysedProgramLine <= programEditor.ActiveSynchronizedStep.IndexOfAnalysedProgramLine);
            if (lastSynchroStep is not null)
            {
               // Uses the first editor step at or after that line; its first operation's start
               // becomes the origin of the time cursor.
               var lastSyncStep = programEditor.SynchronizedSteps.FirstOrDefault(x => x.IndexOfAnalysedProgramLine >= lastSynchroStep.IndexOfAnalysedProgramLine);
               if (lastSyncStep is not null)
               {
                  double cursorTime = lastSyncStep.Operations.First().Start;
                  foreach (var action in lastSynchroStep.AllMachineActions)
                  {
                     // An action is kept only if its line's timing lies wholly within the current
                     // operation's Start and End.
                     if (action.ProgramLine.Timing.Start >= currentOperation.Start)
                     {
                        if (action.ProgramLine.Timing.End <= currentOperation.End)
                        {
                           if (action is Movement)
                           {
                              var mvt = action as Movement;
                              allMovements.Add(mvt);
                              // Each movement becomes a dictionary key, so a given instance can be
                              // recorded only once. Sub-movements of a parallel group all get the
                              // group's start time.
                              movementSegments.Add(mvt, cursorTime);
                           }
                           else if (action is ParallelMachineActions)
                           {
                              foreach (var subAction in (action as ParallelMachineActions).Actions)
                              {
                                 if (subAction is Movement)
                                 {
                                    var mvt = subAction as Movement;
                                    allMovements.Add(mvt);
                                    movementSegments.Add(mvt, cursorTime);
                                 }
                              }
                           }
                           allActions.Add(action);
                        }
                     }
                     // Every action goes into machineActions and advances the cursor, whether it
                     // was kept or not, so the times stay absolute. For example, with a start of
                     // 2.0 and actions of 1.5 s and 0.5 s, the third action is stamped 4.0.
                     machineActions.Add(action);
                     cursorTime += action.TimeInSec;
                  }
               }
               // Builds the movement and start time pairs in the order the movements were
               // collected.
               foreach (var mvt in allMovements)
               {
                  if (movementSegments.ContainsKey(mvt))
                  {
                     allMovementsSegments.Add(new Tuple<Movement, double>(mvt, movementSegments[mvt]));
                  }
               }
               // Total duration, in seconds, of the actions kept inside the operation.
               CurrentActions = allActions.Sum(x => x.TimeInSec);
               // Later axis additions go to this new Channel, which CopyFrom fills from the
               // editor's machine state.
               Channel C = new();
               C.CopyFrom(programEditor.MachineState.Channel);
               // The coordinate flags are reset first and stay false when there are no movements
               // or no matching interpreter result.
               DrawCoordinatesUp = false;
               DrawCoordinatesRight = false;
               DrawCoordinatesBottomLeft = false;
               if (allMovements.Count > 0)
               {
                  if ((InterpreterResult)programEditor.Program.InterpreterResults.FirstOrDefault(MatchesInterpreterResult) is not null)
                  {
                     // Adds the step's active axes that are missing from the channel by ID. Axes
                     // that are already present keep their existing entries.
                     foreach (Axis _Axis in lastSynchroStep.ActiveAxes)
                     {
                        if (!C.Axes.ContainsKey(_Axis.ID))
                        { C.Axes.Add(_Axis.ID, _Axis); }
                     }
                     // The flags are copied to locals because properties cannot be passed by ref.
                     bool wCU = DrawCoordinatesUp;
                     bool wCR = DrawCoordinatesRight;
                     bool wCBL = DrawCoordinatesBottomLeft;
                     // The first movement's plane is only a starting guess; GetBestGraphicPlane
                     // may replace it and update the three flags.
                     EnumISOPlane plane = allMovements.First().Plane;
                     plane = ISOPlotControl.GetBestGraphicPlane(plane, C, ref wCU, ref wCR, ref wCBL);
                     DrawCoordinatesUp = wCU;
                     DrawCoordinatesRight = wCR;
                     DrawCoordinatesBottomLeft = wCBL;
                     // Axis directions are applied only when the graphic plane still lacks a
                     // horizontal or vertical axis, so an existing orientation is kept.
                     if (GP.HorizontalAxis is null || GP.VerticalAxis is null)
                     {
                        switch (plane)
                        {
                           // None leaves the axes unset, and any plane not listed here throws.
                           case EnumISOPlane.None:
                              break;

                           case EnumISOPlane.ZX:
                              SetAxisDirections(C, EnumAxisDirection.Right, EnumAxisDirection.Up);
                              break;

                           case EnumISOPlane.XZ:
                              SetAxisDirections(C, EnumAxisDirection.Left, EnumAxisDirection.Up);
                              break;

                           case EnumISOPlane.XY:
                              SetAxisDirections(C, EnumAxisDirection.Left, EnumAxisDirection.Down);
                              break;

                           case EnumISOPlane.ZY:
                              SetAxisDirections(C, EnumAxisDirection.Left, EnumAxisDirection.UpOut);
                              break;

                           case EnumISOPlane.YZ:
                              SetAxisDirections(C, EnumAxisDirection.Right, EnumAxisDirection.UpOut);
                              break;

                           case EnumISOPlane.YX:
                              SetAxisDirections(C, EnumAxisDirection.Right, EnumAxisDirection.DownOut);
                              break;

                           case EnumISOPlane.ZR:
                              SetAxisDirections(C, EnumAxisDirection.Right, EnumAxisDirection.Up);
                              break;

                           default:
                              throw new ArgumentOutOfRangeException(nameof(plane), plane, null);
                        }
                     }
                     var axisSegments = allMovements.SelectMany(x => x.GetAxisMovementSegment());
                     foreach (var ms in axisSegments)
                     {
                        // Each segment's X and Y activity follows whether its related axis is
                        // applied on the control.
                        ms.SetXActif(ms.GetRelatedXAxis().IsAppliedOnControl);
                        ms.SetYActif(ms.GetRelatedYAxis().IsAppliedOnControl);
                     }
                  }
               }
               // These assignments also run when no movement was found, which publishes empty
               // collections and the optional GR, possibly null.
               GeneratorResult = GR;
               all_Movements = allMovements;
               all_MovementsSegments = allMovementsSegments;
               plotControl.Operation = C;
               RefreshChannel(C);
            }
         }
      }

      /// <summary>
      /// Finds an axis for each requested direction and passes the pair to ApplyAxisDirection.
      /// Either axis is null when no axis in the channel has that direction.
      /// </summary>
      private void SetAxisDirections(Channel C, EnumAxisDirection wAD1, EnumAxisDirection wAD2)
      {
         Axis wA1 = null;
         Axis wA2 = null;

         // When several axes share a direction, the first one enumerated from C.Axes is used.
         if (C.Axes.Where(x => x.Value.Direction == wAD1).Any())
         {
            var wiso = C.Axes.Where(x => x.Value.Direction == wAD1).FirstOrDefault();
            wA1 = wiso.Value;
         }

         if (C.Axes.Where(x => x.Value.Direction == wAD2).Any())
         {
            var wiso = C.Axes.Where(x => x.Value.Direction == wAD2).FirstOrDefault();
            wA2 = wiso.Value;
         }

         GraphicPlane.ApplyAxisDirection(wA1 ?? null, wA2 ?? null);
         return;
      }

      #endregion Methods
   }

   #endregion Classes
}
