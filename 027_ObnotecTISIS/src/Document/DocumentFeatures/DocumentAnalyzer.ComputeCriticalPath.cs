/*
 * Rebuilds per-program copies of synchronized steps and operations, then fills each copied
 * operation's tools and duration from that program's analysis results before handing the copies to
 * ComputeCriticalPath2. The caller's two dictionaries are refilled entry by entry with clones, so
 * the editors' own lists are only read. Operations match machine actions by the whole-number part
 * of each action's result identifier, checked against the operation's inclusive identifier range.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.Document.DocumentFeatures
{
	public partial class DocumentAnalyzer
	{
		#region Methods

		#region Protected

		/// <summary>
		/// Fills _SynchronizedSteps and _Operations in place and returns what ComputeCriticalPath2
		/// builds from them; a null _ProgramEditors means every ProgramEditor in the document's
		/// list manager.
		/// </summary>
		protected List<NodeBase> ComputeCriticalPath(Dictionary<Int32, List<IsoAnalyzerResult>> _IsoAnalyzerResults, Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps, Dictionary<ProgramEditor, ObservableCollection<Operation>> _Operations, ObservableCollection<ProgramEditor> _ProgramEditors = null)
		{
			var programEditors = _ProgramEditors ?? EditorsDocument.ListManager.ListManager.OfType<ProgramEditor>().ToObservableCollectionSafe();
			Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> synchronizedSteps = _SynchronizedSteps;
			Dictionary<ProgramEditor, ObservableCollection<Operation>> operations = _Operations;
			foreach (var _ProgramEditor in programEditors)
			{
				// Set replaces any earlier entry with a fresh collection, so a repeated call
				// starts from empty lists instead of appending to earlier clones.
				synchronizedSteps.Set(_ProgramEditor, new ObservableCollection<ProgramEditor.SynchronizedStep>());
				var theSynchronizedSteps = synchronizedSteps.TryGet(_ProgramEditor);
				operations.Set(_ProgramEditor, new ObservableCollection<Operation>());
				var theOperations = operations.TryGet(_ProgramEditor);
				foreach (var theSynchronizedStep in _ProgramEditor.SynchronizedStepList)
				{
					theSynchronizedSteps.Add((ProgramEditor.SynchronizedStep)theSynchronizedStep.Clone());
				}
				foreach (Operation theOperation in _ProgramEditor.OperationList)
				{
					theOperations.Add((Operation)theOperation.Clone());
				}
			}
			foreach (var programEditor in programEditors)
			{
				// FirstOrDefault over the dictionary yields a default pair with a null Value when
				// no result has this program identifier, and the null check then skips the
				// program.
				var isoAnalyzerResult = _IsoAnalyzerResults.FirstOrDefault(x => x.Key == programEditor.ProgramIdentifier).Value;
				if (isoAnalyzerResult != null)
				{
					// Only the first ProgramStartupResult is read; a program without one is
					// handled like a program with no analysis result.
					var theChangeToolIsoAnalyzerResult = isoAnalyzerResult.FirstOrDefault(x => x is ProgramStartupResult);
					if (theChangeToolIsoAnalyzerResult == null)
					{
						continue;
					}
					var theSynchronizedSteps = synchronizedSteps.TryGet(programEditor);
					foreach (var operation in operations.TryGet(programEditor))
					{
						operation.Duration = 0.0;
						var tools = new ObservableCollection<Tool>();
						var duration = 0.0;
						foreach (var isoAnalyzerResult1 in theChangeToolIsoAnalyzerResult.InterpreterResults)
						{
							foreach (var actionBlock in isoAnalyzerResult1.MachineActions)
							{
								foreach (var machineAction in actionBlock.MachineActions)
								{
									// Truncation drops the fractional part: an action with
									// identifier 12.7 counts as 12, so it falls inside an
									// operation spanning 10 to 12.
									if (Math.Truncate(machineAction.ResultIdentifier) >= operation.Identifier)
									{
										if (Math.Truncate(machineAction.ResultIdentifier) <= operation.LastIdentifier && machineAction is Movement movement)
										{
											var theToolChannelInterpretationData =
												((InterpreterResult)isoAnalyzerResult1).InterpretationData.Channels
													.FirstOrDefault(x => x.Key == isoAnalyzerResult1.Channel);
											// A tool is searched for only when the interpreter
											// reports at least one active tool on the action's
											// channel.
											if (theToolChannelInterpretationData.Value.ActiveTools.Count != 0)
											{
												// The catalog searched is always the one for the
												// program being processed; the first tool on the
												// action's channel is added if not yet collected,
												// which ends the search.
												foreach (var theProgramEditor in programEditors)
												{
													var theToolCatalog = theProgramEditor.ToolManager.ToolCatalogs
														.FirstOrDefault(x => x.ProgramIdentifier == programEditor.ProgramIdentifier);
													var theTool = theToolCatalog?.ToolArticles
														.SelectMany(x => x.Tools)
														.FirstOrDefault(x => x.Channel == isoAnalyzerResult1.Channel);
													if (theTool != null && !tools.Contains(theTool))
													{
														tools.Add(theTool);
														break;
													}
												}
											}
										}
									}
								}
							}
						}
						// Duration sums every in-range machine action of the startup result's
						// synchro steps, of any kind, while the tool search above considers
						// movements only.
						foreach (var theSynchroStep in theChangeToolIsoAnalyzerResult.SynchroSteps)
						{
							foreach (var machineAction in theSynchroStep.MachineActions)
							{
								if (Math.Truncate(machineAction.ResultIdentifier) >= operation.Identifier)
								{
									if (Math.Truncate(machineAction.ResultIdentifier) <= operation.LastIdentifier)
									{
										duration += machineAction.Duration;
									}
								}
							}
						}
						operation.Tools = tools;
						operation.Duration = duration;
					}
					// Each cloned synchronized step that carries a SynchroStep stamps its index on
					// its operations.
					foreach (var theSynchronizedStep in theSynchronizedSteps)
					{
						if (theSynchronizedStep.SynchroStep != null)
						{
							foreach (var theOperation in theSynchronizedStep.Operations)
							{
								theOperation.SynchronizedStepIndex = theSynchronizedStep.SynchroStep.Index;
							}
						}
					}
					programEditor.UpdateIsoAnalyzerResult(theChangeToolIsoAnalyzerResult);
				}
			}
			// Editors skipped above still take part, with their copied operations keeping the
			// cloned tools and durations.
			return ComputeCriticalPath2(synchronizedSteps, operations, programEditors);
		}

		#endregion

		#endregion
	}
}
