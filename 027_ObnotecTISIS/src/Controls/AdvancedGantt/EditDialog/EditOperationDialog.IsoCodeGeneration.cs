using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Diagnostics;
using Obnotec.TISIS.Controls.AdvancedGantt.ItemContainers;
using ISOPlot2D;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.DNCLib.Part.Data;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System.Windows;
using System.Windows.Interop;
using System.Collections.Generic;
using System.Linq;
using System;
using System.CodeDom.Compiler;
using System.IO;
using TISIS.Generator.Data;
using System.Text;
using static ISOTextEditor.ProgramEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.TISIS.Common.Controls;
using System.Windows.Controls;
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationDialog
    {
        private void IsoCodeGeneration_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var allAxisSegments = new Dictionary<Movement, Dictionary<Axis, List<AxisPosition>>>();
            foreach (var movement in Movements)
            {
                foreach (var kp in GeneratedTrajectory.AxisPositions)
                {
                    var aps = kp.Value.Where(x => x.Movement == movement)
                        .OrderBy(x => x.AbsolutePosition)
                        .ToList();
                    if (aps.Any())
                    {
                        if (!allAxisSegments.ContainsKey(movement))
                        {
                            allAxisSegments.Add(movement, new Dictionary<Axis, List<AxisPosition>>());
                        }
                        var dictAxis = allAxisSegments[movement];
                        if (!dictAxis.ContainsKey(kp.Key))
                        {
                            dictAxis.Add(kp.Key, aps.ToList());
                        }
                    }
                }
            }
            var sb = new StringBuilder();
            var min = double.MaxValue;
            bool isFirstPart = true;
            foreach (var movement in allAxisSegments)
            {
                var ma = new Dictionary<double, List<Tuple<string, double>>>();
                foreach (var axisSegment in movement.Value)
                {
                    foreach (var position in axisSegment.Value)
                    {
                        if (!ma.ContainsKey(position.AbsolutePosition))
                        {
                            ma.Add(position.AbsolutePosition, new List<Tuple<string, double>>());
                        }

                            var list1 = ma[position.AbsolutePosition];
                        var speed = position.AbsoluteSpeed;
                        var feed = 0d;
                        var cAxisSegment = position.Movement.AllAxisSegments
                            .FirstOrDefault(x => x.Axis == axisSegment.Key);
                        if (cAxisSegment != null)
                        {
                            feed = cAxisSegment.Feed;
                        }

                        if (axisSegment.Key.AxisType == AxisType.Rotary)
                        {
                            if (Math.Abs(feed) > 0)
                            {
                                speed *= 600 / feed;
                            }
                        }
                        list1.Add(Tuple.Create(axisSegment.Key.Label, speed));
                    }
                }
                if (isFirstPart)
                {
                    min = ma.Min(x => x.Key);
                    isFirstPart = false;
                }
                else
                {
                    var current = ma.Min(x => x.Key);
                    if (current > min + 0.0001d)
                    {
                        sb.AppendFormat("- PROBLEM - {0}", current - min);
                    }
                }
                foreach (var kp in ma)
                {
                    sb.Append("BLOCK : ");
                    foreach (var pair in kp.Value)
                    {
                        sb.AppendFormat("{0}{1} ", pair.Item1, pair.Item2);
                    }
                    sb.AppendLine();
                    min = kp.Key;
                }
            }
            File.WriteAllText(ProjectContext.Program.Directory + "\\" + ProjectContext.Program.Name + "_" + OperationName + ".txt", sb.ToString());
        }

        private void ButtonTrajectoryOn_OnClick(object _Sender, RoutedEventArgs _E) =>
            plotControl.Synchronize((ButtonTrajectoriesActive.IsChecked == true ? 1 : 0) == 1);

        #region InitializeComponent

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (isClosing)
            {
                return;
            }

            isClosing = true;
            var resourceLocater = new Uri("/TISIS.Base;component/controls/advancedgantt/editdialog/editoperationdialog.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        #endregion

        private bool IsStepAfterCurrentOperation(ISOSynchroStep step)
        {
            return step.StepNumber > currentOperation.StepNumber;
        }

        private bool ContainsFirstMachineAction(IInterpreterResult result) =>
            result.ActionBlocks.Any(x => x.MachineActions.Any(
                y => y == machineActions[0]));
    }
}
