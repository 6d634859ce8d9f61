/*
 * Helpers for the generator that work with machine axes, interpreter results and name/value lists.
 * One method collects three axes around a named axis into a caller-supplied list, reading them
 * from Machine. Another walks the analyzed programs for the first matching axis timing and returns
 * its register speed, or MachineParameters.PARTS_PER_COUNTER when none matches. A third merges two
 * lists of name/value tuples keyed by name, and may change both lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ISOTextEditor;
using Microsoft.Win32;
using TISIS.Database;
using ISIS.ISOAnalyzer.Data.IO.Interpreter.Data.Executed;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Ecuations;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axes.Electronic_Cam;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axes.Synchronized;
using Obnotec.ISIS.ISOAnalyzer.Data.ValueTable;
using Obnotec.ISIS.ISOAnalyzer.ISO;
using Obnotec.ISIS.ISOAnalyzer.Timings;
using Obnotec.Presentation.Kernel.Commands;
using Obnotec.Presentation.Kernel.Events;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Parameters;
using Obnotec.ISIS.ISOAnalyzer.Data.IO;
using TISIS.ISOAnalyzer.Windows.PURGE;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axes.Interpolators;
using TISIS.ISOAnalyzer.Windows.ISO_Vision;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MechanicalFactor;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Table_Records;

namespace TISIS.Generator
{
	public partial class Generator
	{
	    /// <summary>
	    /// Appends to the caller's list without clearing it. Nothing is added when no axis matches
	    /// or when its direction is none of AB, SA or AC. Where the named axis sits among the three
	    /// depends on the direction.
	    /// </summary>
	    private void AppendAxisGroup(string axisToMove, List<Axis> groupAxis)
	    {
	        // This match trims both names and ignores case, so " X1 " finds "x1". The companion
	        // lookups below neither trim nor check for null, so a companion that is not found is
	        // appended as null.
	        var axisToMoveObject =
	            Machine.GetAllAxis()
	                .FirstOrDefault(
	                    x =>
	                        x.StandardizedName.Trim()
	                            .Equals(axisToMove.Trim(),
	                                StringComparison.CurrentCultureIgnoreCase));

	        if (axisToMoveObject != null)
	        {
	            if (axisToMoveObject.AxisDirection ==
	                Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection.AB)
	            {
	                var axisA =
	                    Machine.GetAllAxis()
	                        .FirstOrDefault(
	                            x =>
	                                x.StandardizedName.Equals("z1",
	                                    StringComparison.CurrentCultureIgnoreCase));
	                var axisB =
	                    Machine.GetAllAxis()
	                        .FirstOrDefault(
	                            x =>
	                                x.StandardizedName.Equals("x3",
	                                    StringComparison.CurrentCultureIgnoreCase));
	                // For AB the named axis comes first, followed by the axes named z1 and x3.
	                groupAxis.Add(axisToMoveObject);
	                groupAxis.Add(axisA);
	                groupAxis.Add(axisB);
	            }
	            else if (axisToMoveObject.AxisDirection ==
	                     Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection.SA)
	            {
	                var axisSA =
	                    Machine.GetAllAxis()
	                        .FirstOrDefault(
	                            x =>
	                                x.StandardizedName.Equals("43",
	                                    StringComparison.CurrentCultureIgnoreCase));
	                var axisSB =
	                    Machine.GetAllAxis()
	                        .FirstOrDefault(
	                            x =>
	                                x.StandardizedName.Equals("Z3",
	                                    StringComparison.CurrentCultureIgnoreCase));
	                // For SA the named axis sits between the other two.
	                groupAxis.Add(axisSA);
	                groupAxis.Add(axisToMoveObject);
	                groupAxis.Add(axisSB);
	            }
	            else if (axisToMoveObject.AxisDirection ==
	                     Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection.AC)
	            {
	                var axisAC =
	                    Machine.GetAllAxis()
	                        .FirstOrDefault(
	                            x =>
	                                x.StandardizedName.Equals("48",
	                                    StringComparison.CurrentCultureIgnoreCase));
	                var axisAE =
	                    Machine.GetAllAxis()
	                        .FirstOrDefault(
	                            x =>
	                                x.StandardizedName.Equals("42",
	                                    StringComparison.CurrentCultureIgnoreCase));
	                // For AC the named axis goes last.
	                groupAxis.Add(axisAC);
	                groupAxis.Add(axisAE);
	                groupAxis.Add(axisToMoveObject);
	            }
	        }
	    }

	    /// <summary>
	    /// Searches programs, then their interpreter results, then their channels, in order. The
	    /// search stops at the first axis timing whose key name contains projectname as an ordinal,
	    /// case-sensitive substring, and returns that timing's Register.Speed.
	    /// </summary>
	    private double FindAxisRegisterValue(string projectname, ObservableCollection<ProgramEditor> programs)
	    {
	        var maxParts = MachineParameters.PARTS_PER_COUNTER;
	        var existTableState = false;
            
	        foreach (var programEditor in programs)
	        {
	            if (programEditor.Analyzer.InterpreterResults != null)
	            {
	                foreach (InterpreterResult result in programEditor.Analyzer.InterpreterResults)
	                {
	                    if (result != null && result.InterpretationData != null)
	                    {
	                        foreach (var channel in result.InterpretationData.DataChannels)
	                        {
	                            // With no match, FirstOrDefault yields a default KeyValuePair
	                            // whose Value is null, which the next check detects.
	                            var axis = channel.Value.AxisTimings.FirstOrDefault(p => p.Key.Name.Contains(projectname));

	                            if (axis.Value!=null)
	                            {
	                                maxParts = axis.Value.Register.Speed;
                                    existTableState = true;
                                    // This break only leaves the channel loop. The flag carries
                                    // the stop out through the two checks below, so no later
                                    // result or program can override the first match.
                                    break;
	                            }
	                        }
	                    }
	                    if (existTableState)
	                        break;
	                }
	            }
	            if(existTableState)
	                break;
	        }
	        return maxParts;
	    }

	    /// <summary>
	    /// Updates values by name, and which list changes depends on whether the two lists have the
	    /// same count.
	    /// </summary>
	    private void MergeTupleLists(List<Tuple<string, double>> source, List<Tuple<string, double>> target)
	    {
	        // With equal counts, each source entry whose name is in target replaces that target
	        // entry, and source names absent from target are ignored. For example, source
	        // [(a,1),(c,3)] and target [(a,5),(b,2)] give target [(b,2),(a,1)].
	        if (source.Count == target.Count)
	        {
	            foreach (var entry in source)
	            {
	                var existing = target.FirstOrDefault(x => x.Item1 == entry.Item1);

	                if (existing != null)
	                {
	                    target.Remove(existing);
	                    // The replacement is appended at the end, so an updated entry moves to the
	                    // back instead of keeping its position.
	                    target.Add(Tuple.Create(entry.Item1, entry.Item2));
	                }
	            }
	        }
	        else
	        {
	            // ToList takes a snapshot because target is changed inside the loop, and changing
	            // a list while enumerating it directly throws. Target items found in source take
	            // the source value, and the others are copied into source. For example, source
	            // [(a,1)] and target [(a,5),(b,2)] give target [(b,2),(a,1)] and source
	            // [(a,1),(b,2)].
	            foreach (var item in target.ToList())
	            {
	                // Names compare with string ==, which is ordinal and case-sensitive. With
	                // duplicate names, only the first match counts.
	                var match = source.FirstOrDefault(x => x.Item1 == item.Item1);

	                if (match != null)
	                {
	                    target.Remove(item);
	                    target.Add(Tuple.Create(match.Item1, match.Item2));
	                }
	                else
	                {
	                    source.Add(Tuple.Create(item.Item1, item.Item2));
	                }
	            }
	        }
	    }
    }
}
