/*
 * Turns one analyzer output into per-channel results, refreshes the document's tables, views and
 * synchronized steps, and runs or verifies program generation. The whole pass is bracketed by two
 * calls to DocumentAnalyzer.ToggleAnalysisRunning. The generation and error-marking work runs only
 * when IsAnalysisCurrent accepts the document's analyzed and current programs. The frame's
 * analyzer and channel results are updated in every case. The generated program is loaded only
 * when the generate flag is still set at the end.
 */
using ISOTextEditor;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using ISOTextEditor.Data;

using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

using Obnotec.ISIS.ISOAnalyzer.Data;
using EnumUnit = Obnotec.DNCLib.EnumUnit;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;

using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

using TISIS.Generator.Exception;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
	public partial class DocumentAnalyzer
	{
		private sealed partial class AnalysisContext
		{
			#region Methods

			internal void RunAnalysis()
			{
				// Paired with the toggle at the end of the method, so the state it flips is
				// changed only for the span of this pass.
				DocumentAnalyzer.ToggleAnalysisRunning();
				// Keyed by channel number; if the output has several channel results with the same
				// number, they are collected in that channel's list in output order.
				Dictionary<int, List<IsoAnalyzerResult>> documentEditor = new Dictionary<int, List<IsoAnalyzerResult>>();

				foreach (ISOAnalyzerChannelResult channelResult in AnalyzerOutput.ChannelResults)
				{
					IsoAnalyzerResult isoAnalyzerResult = new IsoAnalyzerResult();
					isoAnalyzerResult.Errors = channelResult.Errors;
					isoAnalyzerResult.Warnings = channelResult.Warnings;
					isoAnalyzerResult.ActionBlocks = channelResult.InterpreterResults.SelectMany(r => r.ActionBlocks).ToList();
					isoAnalyzerResult.InterpreterResult = channelResult.InterpreterResults.OfType<IInterpreterResult>().ToList();
					// Null when no program channel carries this number.
					isoAnalyzerResult.Channel = Analyzer.Document.Frame.Program.Channels.FirstOrDefault(c => c.Number == channelResult.Channel);
					isoAnalyzerResult.Machine = Machine;
					isoAnalyzerResult.SpindleControl = channelResult.SpindleControl;

					if (!documentEditor.ContainsKey(channelResult.Channel))
					{
						documentEditor.Add(channelResult.Channel, new List<IsoAnalyzerResult>());
					}

					documentEditor[channelResult.Channel].Add(isoAnalyzerResult);
				}

				bool generate = false;
				Analyzer.Document.UpdateSupportTables(AnalyzerOutput.SupportTables);

				// When this check fails, all generation work is skipped and generate stays false,
				// but the frame still gets the fresh results below.
				if (DocumentAnalyzer.IsAnalysisCurrent(Analyzer.Document.AnalyzedProgram, Analyzer.Document.CurrentProgram))
				{
					CommandManager.CommandManager channelManager = Analyzer.Document.MachineConfiguration.CommandManager;
					channelManager?.GetAll();

					foreach (ISOAnalyzerChannelResult channelResult in AnalyzerOutput.ChannelResults)
					{
						foreach (InterpreterResult interpreterResult in channelResult.InterpreterResults)
						{
							Analyzer.Document.AddPreviousInterpreter(interpreterResult.Action);
						}
					}

					Analyzer.Document.SetAxisChannels(AnalyzerOutput.AxisChannels);

					CommandManager.CommandManager recalculationManager = Analyzer.Document.MachineConfiguration.CommandManager;
					recalculationManager?.ReCalculationMachineAxis();

					Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> synchronizedSteps =
						new Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>>();
					Dictionary<ProgramEditor, ObservableCollection<Operation>> synchronizeOperation =
						new Dictionary<ProgramEditor, ObservableCollection<Operation>>();

					// The two dictionaries start empty here and are filled by VisitFormsThread.
					// FillDictionary then reads them together with the returned nodes.
					List<NodeBase> nodes = Analyzer.VisitFormsThread(documentEditor, synchronizedSteps, synchronizeOperation, null);
					Analyzer.FillDictionary(nodes, synchronizedSteps, synchronizeOperation, Analyzer.Document.Frame, null);

					Analyzer.Document.RecalculateTime(documentEditor);
					Analyzer.Document.CleanBookmarkDatabase();
					Analyzer.Document.AxisValueModified();
					Analyzer.Document.SelectedProgramEditor = Analyzer.Document.Frame.ProgramEditors.FirstOrDefault(p => p.IsValid);
					Analyzer.UpdateSynchronization(Analyzer.Document.Frame.ProgramEditors);

					// Generation is allowed by default but is turned off when a generation is
					// already running.
					generate = true;
					if (Analyzer.Document.IsGenerating)
					{
						generate = false;
					}

					foreach (ProgramEditor programEditor in Analyzer.Document.Frame.ProgramEditors)
					{
						if (documentEditor.ContainsKey(programEditor.Channel.Number))
						{
							List<IsoAnalyzerResult> results = documentEditor[programEditor.Channel.Number];
							// Any editor with syntax errors, or with an interpreter result whose
							// channel number is above DocumentConstants.maxNumberChannelCatalog,
							// disables generation. The break ends the scan on the first such
							// editor.
							if (programEditor.SyntaxErrors.Count > 0 ||
								results.Any(r => r.InterpreterResult.Any(i => i.AnalyzerPath.ChannelNumber > DocumentConstants.maxNumberChannelCatalog)))
							{
								generate = false;
								break;
							}
						}
					}

					Program program = Analyzer.Document.Frame.ProgramEditors.ElementAt(0).Channel.Program;
					// The bar length is divided by this factor: it is kept as is for the default
					// unit and divided by 25.4 otherwise. For example, 254 becomes 10.0.
					double unitFactor = Analyzer.Document.MachineConfiguration.Machine.Unit == default(EnumUnit) ? 1.0 : 25.4;

					// Parameters are replaced on every current analysis, whether or not generation
					// follows; with no bar length the value passed is 0.0.
					Analyzer.Document.GeneratorService.Parameters = new GeneratorParameters(
						Analyzer.Document.Configuration,
						Analyzer.Document.Part.Header.BarLength.HasValue ? Analyzer.Document.Part.Header.BarLength.Value / unitFactor : 0.0,
						true);

					// Generate stores and shows a result. If no generation is allowed and none is
					// running, Verify fills GenerationResult instead. While a generation is
					// running, the previous GenerationResult is kept.
					if (generate)
					{
						Analyzer.Document.Frame.GenerationResult = Analyzer.Document.GeneratorService.Generator.Generate(program, Analyzer.Document.Frame.ProgramEditors);
						Analyzer.ShowGenerationResult(Analyzer.Document.Frame.GenerationResult);
					}
					else if (!Analyzer.Document.IsGenerating)
					{
						Analyzer.Document.Frame.GenerationResult = Analyzer.Document.GeneratorService.Generator.Verify(program, Analyzer.Document.Frame.ProgramEditors);
					}

					if (Analyzer.Document.Configuration.ExtendedOption != null)
					{
						Analyzer.ApplyExtendedOption(AnalyzerOutput);
					}

					if (!Analyzer.Document.IsGenerating)
					{
						if (Analyzer.Document.Frame.GenerationResult != null)
						{
							if (Analyzer.Document.Frame.GenerationResult.Errors.Count > 0)
							{
								// Each generator error is attached to the editor whose channel
								// matches. A new list is built from the old one plus the error and
								// then assigned back, rather than the existing list being changed.
								foreach (ISOAnalyzerException exception in Analyzer.Document.Frame.GenerationResult.Errors)
								{
									GeneratorException generatorError = exception as GeneratorException;
									ProgramEditor programEditor = Analyzer.Document.Frame.ProgramEditors.FirstOrDefault(p => p.Channel.Number == generatorError.Channel);
									List<ISOAnalyzerException> errors = new List<ISOAnalyzerException>(programEditor.AnalyzerResult.Errors);
									errors.Add(generatorError);
									programEditor.AnalyzerResult.Errors = errors;
								}
							}
						}

						if (Analyzer.Document.Frame.GenerationResult != null)
						{
							if (Analyzer.Document.Frame.GenerationResult.Warnings.Count > 0)
							{
								// Warnings are merged in the same way as errors, so each editor's
								// list keeps its earlier entries and gains the generator's.
								foreach (ISOAnalyzerException exception in Analyzer.Document.Frame.GenerationResult.Warnings)
								{
									GeneratorException generatorWarning = exception as GeneratorException;
									ProgramEditor programEditor = Analyzer.Document.Frame.ProgramEditors.FirstOrDefault(p => p.Channel.Number == generatorWarning.Channel);
									List<ISOAnalyzerException> warnings = new List<ISOAnalyzerException>(programEditor.AnalyzerResult.Warnings);
									warnings.Add(generatorWarning);
									programEditor.AnalyzerResult.Warnings = warnings;
								}
							}
						}
					}

					foreach (ProgramEditor programEditor in Analyzer.Document.Frame.ProgramEditors)
					{
						if (programEditor.AnalyzerResult != null)
						{
							foreach (Operation operation in programEditor.Channel.Operations)
							{
								foreach (ISOAnalyzerException error in programEditor.AnalyzerResult.Errors)
								{
									if (error.Position.StartLine >= operation.StartLine)
									{
										if (error.Position.EndLine <= operation.EndLine)
										{
											operation.HasError = true;
										}
									}
								}
							}
						}
					}

					// Copies each operation's error flag to the first operation with the same Id
					// among the editor's synchronized steps, so both views agree.
					foreach (ProgramEditor programEditor in Analyzer.Document.Frame.ProgramEditors)
					{
						foreach (Operation operation in programEditor.Channel.Operations)
						{
							Operation synchronizedOperation = programEditor.SynchronizedSteps
								.SelectMany(s => s.Operations)
								.FirstOrDefault(o => o.Id == operation.Id);
							if (synchronizedOperation != null)
							{
								synchronizedOperation.HasError = operation.HasError;
							}
						}
					}
				}

				// Runs even when the analysis is not current, so the frame always shows this
				// output's results.
				Analyzer.Document.Frame.UpdateAnalyzerResults(documentEditor);
				Analyzer.Document.Frame.UpdateChannelResults(AnalyzerOutput);

				if (!Analyzer.Document.IsGenerating)
				{
					// Interpreter results are left untouched while a generation is running.
					Analyzer.UpdateInterpreterResults(AnalyzerOutput.InterpreterResults);
				}

				if (generate)
				{
					// Reached only on the path where Generate was called above.
					Analyzer.Document.Frame.LoadGeneratedProgram(Analyzer.GeneratedProgram);
				}

				DocumentAnalyzer.ToggleAnalysisRunning();
			}

			#endregion
		}
	}
}
