/*
 * Checks, per spindle, whether a speed setting leaves enough time: it estimates a time from the
 * part's length and diameter, subtracts the area the path spends beyond the diameter, and records
 * a GeneratorException when the result is too low. It also builds the ISO-analysis machine
 * definition from all tool catalogs and per-axis settings, and creates an ISO analyzer configured
 * from a program and knowledge-base settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Singletons;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Tool;
using Obnotec.ISIS.Device.Common.TraceTool.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Simulation;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data;
using TISIS.Generator.Data;
using TISIS.Generator.Exception;
using TISIS.Localization;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
	public partial class DocumentAnalyzer
	{
		#region virtual functions
		protected void TestLimitUsedSpeedMaximal(GeneratorResult _GeneratorResult)
		{
			double _RtaSpeedInitial = Macro.StartVersion;
			// Any non-default post-processor selects Macro.HanserPostProcessorVersion as the end
			// value; otherwise Macro.Version is used.
			double _RtaSpeed = _Program.PostProcessorLastUsed != default(EnumPostProcessor) ? Macro.HanserPostProcessorVersion : Macro.Version;
			double RtaSpeedDelta = _RtaSpeed - _RtaSpeedInitial;
			// Only spindles with an ID below 3 are checked; each entry maps a spindle to its
			// sequence of path points.
			foreach (var keyValue in _GeneratorResult.SpindlePositions.Where(_ => _.Key.SpindleID < 3)) {
				//Recupère le profil de la pièce
				var Spindle = keyValue.Key;
				var Diameter = Math.Abs(Spindle.Part.Diameter);

				//Recupération du premier usinage
				var firstProfileInTurning = keyValue.Value.FirstOrDefault(_ => _.IsToolChangementEngaged || (_.Mode == EnumPath.InterpolationLin && _.X == Diameter && Util.IsEngaged(_.Path, true)));
				if (firstProfileInTurning != null) {
					//Recupération du dernier usinage
					var last = keyValue.Value.LastOrDefault(_ => _.Z <= _RtaSpeed);
					if (last != null) {
						// Example: length 100, diameter 20, RtaSpeedDelta 2, CoeffFeed 1 and a
						// resource value of 4 at 22260 give (100 - 20) * 2 * 1 / 4 = 40.
						double Time = (Math.Abs(Spindle.Length) - Diameter) * RtaSpeedDelta * Spindle.Part.CoeffFeed / ResourceReader.ReadDouble(22260);
						double LastX = Math.Abs(last.X);

						// The bounds are strict, so points exactly at either end are left out; the
						// points keep the spindle's sequence order.
						var ProfileSansReculRapide = keyValue.Value.Where(_ => _.Z > _RtaSpeedInitial && _.Z < _RtaSpeed).ToList();
						if (!ProfileSansReculRapide.Any()) {
							if (LastX > Diameter) {
								// With no points in the window, the whole span is counted at
								// LastX.
								Time -= Math.Abs(LastX - Diameter) * RtaSpeedDelta;
							}
						} else {
							// If every point in the window lies beyond the diameter, the error is
							// raised at once and continue skips the time check.
							if (ProfileSansReculRapide.All(_ => _.X > Diameter)) {
								var l = new List<object>();
								l.Add(Spindle.StationPosition);
								var _GeneratorException = new GeneratorException(Obnotec.ISIS.ISOAnalyzer.Resources.Strings.GEN_ERR_SIMULATION_SPEED_USED_TOO_HIGH, l.ToArray());
								_GeneratorException.LineNumber = firstProfileInTurning.Path.Line.Number;
								_GeneratorException.Range = firstProfileInTurning.Range.Text;
								_GeneratorResult.Exceptions.Add(_GeneratorException);
								continue;
							}

							double LastTrouveX = LastX;
							double Zprec = _RtaSpeedInitial;
							// Each step removes the area between the previous X and the diameter
							// over the Z step. Example: initial 1, LastX 25, diameter 20, points
							// (Z 2, X 22) and (Z 3, X 18) remove 5 * 1 = 5, then 2 * 1 = 2. X 18
							// adds nothing at the close.
							foreach (var it in ProfileSansReculRapide) {
								if (LastTrouveX > Diameter) {
									Time -= Math.Abs(LastTrouveX - Diameter) * (it.Z - Zprec);
								}

								LastTrouveX = Math.Abs(it.X);
								Zprec = it.Z;
							}

							if (LastTrouveX > Diameter) {
								// Closes the area from the last point inside the window up to
								// _RtaSpeed. Example: diameter 20, LastTrouveX 25, Zprec 3, _RtaSpeed 5
								// gives 5 * 2 = 10 removed.
								Time -= Math.Abs(LastTrouveX - Diameter) * (_RtaSpeed - Zprec);
							}
						}

						// The estimate is compared with the resource value at 22268. At or below
						// it, the same error as above is added, pointing at the first machining
						// point.
						if (Time <= ResourceReader.ReadDouble(22268)) {
							var l = new List<object>();
							l.Add(Spindle.StationPosition);
							var _GeneratorException = new GeneratorException(Obnotec.ISIS.ISOAnalyzer.Resources.Strings.GEN_ERR_SIMULATION_SPEED_USED_TOO_HIGH, l.ToArray());
							_GeneratorException.LineNumber = firstProfileInTurning.Path.Line.Number;
							_GeneratorException.Range = firstProfileInTurning.Range.Text;
							_GeneratorResult.Exceptions.Add(_GeneratorException);
						}
					}
				}
			}
		}

		#region ISOAnalyzer

		/// <summary>
		/// Initiialisation des outils pour le décalac
		/// </summary>
		protected Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition InitMachineDefinition(IsoAnalyzerConfig _Config)
		{
			// Tools from every catalog are pooled into one list for the machine layer.
			var toolArticles = new List<ToolArticle>();
			foreach (var toolCatalogue in Macro.KnowledgeBase.ToolCatalogs) {
				toolArticles.AddRange(toolCatalogue.CurrentTools);
			}

			Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _MachineDefinition = Macro.Machine.InitMachineDefinition(_Program, toolArticles, _Config);
			_MachineDefinition.AxeX = Macro.Machine.GetAxeX(_Program);
			_MachineDefinition.AxeY = Macro.Machine.GetAxeY(_Program);
			_MachineDefinition.AxeZ = Macro.Machine.GetAxeZ(_Program);
			_MachineDefinition.AxeC = Macro.Machine.GetAxeC(_Program);
			_MachineDefinition.AxeF = Macro.Machine.GetAxeF(_Program);
			_MachineDefinition.AxeA = Macro.Machine.GetAxeA(_Program);
			_MachineDefinition.AxeB = Macro.Machine.GetAxeB(_Program);
			_MachineDefinition.AxeZ2 = Macro.Machine.GetAxeZ2(_Program);
			// Only Validation1 cumulates the counts, also passing whether any knowledge-base
			// program is active; every other config takes the program's own counts.
			_MachineDefinition.DicCummulNbZCsTool = _Config != IsoAnalyzerConfig.Validation1
				? Macro.Program.GetNbZCsInProgram(_Program)
				: Macro.Program.CumulNbZCs(Macro.Program.GetNbZCsInProgram(_Program), Macro.KnowledgeBase.Programs.Any(_ => _.IsActive));
			_MachineDefinition.AxeX2 = Macro.Machine.GetAxeX2(_Program);
			return _MachineDefinition;
		}

		/// <summary>
		/// The _Program parameter hides the class field of the same name. This method therefore
		/// works on the argument, or on Macro.Program.GetProgram when the argument is null, and
		/// never on the field.
		/// </summary>
		public virtual Obnotec.TISIS.ISOAnalyzer.ISOAnalyzer CreateISOAnalyser(IsoAnalyzerConfig _Config, Program _Program = null) {
			if (_Program == null) {
				_Program = Macro.Program.GetProgram();
			}
			//Analyse du programme
			var developFunctionSettings = new ProgramDefinition();
			developFunctionSettings.PostProcessorFamily = _Program.PostProcessorLastUsed;
			developFunctionSettings.DevelopMStatePartProType = _Program.DevelopMStatePartProType;
			developFunctionSettings.DevelopMacros = Macro.Document.DocumentConfig.DevelopMacros;
			developFunctionSettings.ISOFunctionUsernamesManager = Macro.GetISOFunctionUsernamesManager(Macro.KnowledgeBase.Settings.ISOFunctionUsernames);
			return new Obnotec.TISIS.ISOAnalyzer.ISOAnalyzer(_Config, Macro.KnowledgeBase.MachineName, developFunctionSettings, null);

		}
		#endregion
		#endregion
	}
}
