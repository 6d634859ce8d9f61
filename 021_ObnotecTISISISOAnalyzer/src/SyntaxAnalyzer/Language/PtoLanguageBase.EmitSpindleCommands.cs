/*
 * Fills a G948_ManagementHFSpindles cycle from the parameters parsed for it. Each parameter is
 * matched by key to one cycle property and converted through GetFunctionParameter from its first
 * code element's value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.XPath;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Utilities;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public partial class PtoLanguageBase : ISOLanguageBase
	{

		/// <summary>
		/// The cycle must actually be a G948_ManagementHFSpindles, or the cast throws
		/// InvalidCastException. Every parameter list must hold at least one element, since First()
		/// throws on an empty list.
		/// </summary>
		private void EmitSpindleCommands(IInterpretableFunction cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext programContext)
		{
			G948_ManagementHFSpindles spindle = (G948_ManagementHFSpindles)cycle;

			// Keys are compared with the property names through nameof, so renaming a property
			// changes the key that is accepted. Keys that match no property are ignored.
			foreach (var parameter in parameters)
			{
				if (parameter.Key.Equals(nameof(spindle.OpcionMode)))
				{
					// The mode value decides which axis is switched on. Every branch sets both
					// Enabled flags to true.
					switch ((int)base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value))
					{
						case (int)Side.EJE_PRINCIPAL:
							{
								spindle.MainAxis = true;
								spindle.MainAxis_Enabled = true;

								spindle.OpposingAxis = false;
								spindle.OpposingAxis_Enabled = true;
							}
							break;
						case (int)Side.EJE_ENFRENTADO:
							{
								spindle.MainAxis = false;
								spindle.MainAxis_Enabled = true;

								spindle.OpposingAxis = true;
								spindle.OpposingAxis_Enabled = true;
							}
							break;

						// Any value other than the two named sides, for example 2, switches on
						// both the main and the opposing axis.
						default:
							{
								spindle.MainAxis = true;
								spindle.MainAxis_Enabled = true;

								spindle.OpposingAxis = true;
								spindle.OpposingAxis_Enabled = true;

							}
							break;
					}
				}
				else if (parameter.Key.Equals(nameof(spindle.BarExtractionCycle)))
					spindle.BarExtractionCycle = base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value) == 1;

				else if (parameter.Key.Equals(nameof(spindle.BarProtrusion)))
					spindle.BarProtrusion = base.GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Value);

				else if (parameter.Key.Equals(nameof(spindle.SwingGripper)))
					spindle.SwingGripper = base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value) == 1;

				else if (parameter.Key.Equals(nameof(spindle.FreeWheel)))
					spindle.FreeWheel = base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value) == 1;

				else if (parameter.Key.Equals(nameof(spindle.WaitForContraSpindleCatch)))
					spindle.WaitForContraSpindleCatch = base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value) == 1;

				else if (parameter.Key.Equals(nameof(spindle.EjectPieceType)))
					spindle.EjectPieceType = base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value);

				else if (parameter.Key.Equals(nameof(spindle.PieceEjectRPM)))
					spindle.PieceEjectRPM = base.GetFunctionParameter<double>(parameter.Value, parameter.Value.First().Value);

				else if (parameter.Key.Equals(nameof(spindle.EjectCode)))
					spindle.EjectCode = base.GetFunctionParameter<int>(parameter.Value, parameter.Value.First().Value);

			}
		}
	}
}
