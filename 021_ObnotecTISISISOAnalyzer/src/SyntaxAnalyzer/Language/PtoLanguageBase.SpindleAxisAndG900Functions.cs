/*
 * Decodes the parameters of several PTO language functions (thread disabling, the G900 and G901
 * functions, and spindle-axis activation) from syntax elements grouped by key. Each decoder first
 * casts the generic function to its concrete type. Those that read parameters scan every group,
 * recognise a group by the TiscrString of its first element, and copy the matching value or name
 * into the function. They then set IsCommandFullyDecoded on each element they consume.
 * Spindle-axis names are forwarded to the function through SendInformation rather than stored in
 * fields here.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public partial class PtoLanguageBase : ISOLanguageBase
	{
		/// <summary>
		/// Sets ChainThreadType on the DisableThreading function from the group whose leading
		/// element names it. If several groups match, the last one read wins; when none matches,
		/// the value falls back to 0.
		/// </summary>
		protected void DecodeG131Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
		ProgramContext _ProgramContext)
		{
			var Function = (DisableThreading)_Function;

			foreach (var KeyValuePair in _SyntaxCodeElements)
			{
				// The as-cast yields null when TiscrString is not a string, so such groups never
				// match. First() requires every group to hold at least one element.
				if (KeyValuePair.Value.First().TiscrString as string == MessagesISO.ChainThreadType)
				{
					Function.ChainThreadType = GetFunctionParameter<double>(KeyValuePair.Value, KeyValuePair.Value.First().ISOLanguageString);
					KeyValuePair.Value.First().IsCommandFullyDecoded = true;
				}
			}
			// Runs after the loop, so an explicit value is kept and only a missing one becomes 0.
			if (Function.ChainThreadType == null)
			{
				Function.ChainThreadType = 0D;
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException when another function type is passed in.
		/// </summary>
		protected void DecodeG900C1PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
		ProgramContext _ProgramContext)
		{
			var Function = (G900_C1_InitializationProgram)_Function;
		}

		protected void DecodeG900C2PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
		 ProgramContext _ProgramContext)
		{
			var Function = (G900_C2_InitializationProgram)_Function;
		}
		/// <summary>
		/// Passes the integer read from the UilInputVariable group to SetUilInputVariable, keyed by
		/// that same message name. Only the group's leading element is flagged as decoded.
		/// </summary>
		protected void DecodeG901PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
		 ProgramContext _ProgramContext)
		{
			var Function = (G901_ManagementAjustableGuideBush)_Function;

			foreach (var KeyValuePair in _SyntaxCodeElements)
			{
				if (KeyValuePair.Value.First().TiscrString as string == MessagesISO.UilInputVariable)
				{
					Function.SetUilInputVariable(MessagesISO.UilInputVariable, GetFunctionParameter<int>(KeyValuePair.Value, KeyValuePair.Value.First().ISOLanguageString));
					KeyValuePair.Value.First().IsCommandFullyDecoded = true;
				}
			}
		}

		/// <summary>
		/// Handles two kinds of group: the end-of-spindle-axis group, whose remaining elements name
		/// driving functions and target spindles or axes, and the chain thread type group, which is
		/// read only for ActivationModeSpindleAxisPto. Matched names are forwarded unchanged
		/// through SendInformation.
		/// </summary>
		public override void DecodeActivateSpindleAxisFunction(ActivationModeSpindleAxisBase _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			var Function = _Function;
			
			foreach (var KeyValuePair in _SyntaxCodeElements)
			{
				if (KeyValuePair.Value.First().TiscrString as string == MessagesISO.EndSpindleAxisFunction)
				{
					// Skips the group's leading element, which holds the keyword itself; the
					// comparison is by reference.
					foreach (SyntaxAnalyserCodeElement SyntaxElement in KeyValuePair.Value.Where(x => x != KeyValuePair.Value.First()))
					{
						var Command = SyntaxElement.ElementContent;

						if (!string.IsNullOrEmpty(Command))
						{
							// First pass: driving-function names are sorted by their first
							// characters before an exact comparison. Only X followed by G, Y or Z,
							// and a leading Y, are checked; a lone "X" compares against '\0' and
							// matches nothing.
							switch (Command[0])
							{
								case 'X':
									switch (Command.Length > 1 ? Command[1] : '\0')
									{
										case 'G':
											if (Command == MessagesISO.NoDrivingFunctionXG)
											{
												_Function.SendInformation(MessagesISO.NoDrivingFunctionXG);
												SyntaxElement.IsCommandFullyDecoded = true;
												// This break leaves only the inner switch, not the
												// element loop.
												break;
											}
											if (Command == MessagesISO.DrivingFunctionXG)
											{
												_Function.SendInformation(MessagesISO.DrivingFunctionXG);
												SyntaxElement.IsCommandFullyDecoded = true;
												break;
											}
											break;
										case 'Y':
											if (Command == MessagesISO.NoDrivingFunctionYG)
											{
												_Function.SendInformation(MessagesISO.NoDrivingFunctionYG);
												SyntaxElement.IsCommandFullyDecoded = true;
												break;
											}
											if (Command == MessagesISO.DrivingFunctionYG)
											{
												_Function.SendInformation(MessagesISO.DrivingFunctionYG);
												SyntaxElement.IsCommandFullyDecoded = true;
												break;
											}
											break;
										case 'Z':
											if (Command == MessagesISO.NoDrivingFunctionZG)
											{
												_Function.SendInformation(MessagesISO.NoDrivingFunctionZG);
												SyntaxElement.IsCommandFullyDecoded = true;
												break;
											}
											if (Command == MessagesISO.DrivingFunctionZG)
											{
												_Function.SendInformation(MessagesISO.DrivingFunctionZG);
												SyntaxElement.IsCommandFullyDecoded = true;
												break;
											}
											break;
									}
									break;
								case 'Y':
									if (Command == MessagesISO.DrivingFunctionCG)
									{
										_Function.SendInformation(MessagesISO.DrivingFunctionCG);
										SyntaxElement.IsCommandFullyDecoded = true;
										break;
									}
									break;
							}
							// The second pass runs even when the first pass matched. A name not
							// listed here hits default, which continues with the next element and
							// skips the check below.
							switch (Command)
							{
								case string _ when Command == MessagesISO.FeedBackLeftSpindle:
									_Function.SendInformation(MessagesISO.FeedBackLeftSpindle);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.FeedBackRightSpindle:
									_Function.SendInformation(MessagesISO.FeedBackRightSpindle);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.PlateTurningSpindle:
									_Function.SendInformation(MessagesISO.PlateTurningSpindle);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.ToolSpindle:
									_Function.SendInformation(MessagesISO.ToolSpindle);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.Chasis1:
									_Function.SendInformation(MessagesISO.Chasis1);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.Chasis2:
									_Function.SendInformation(MessagesISO.Chasis2);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.AxisW1:
									_Function.SendInformation(MessagesISO.AxisW1);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								case string _ when Command == MessagesISO.AxisW2:
									_Function.SendInformation(MessagesISO.AxisW2);
									SyntaxElement.IsCommandFullyDecoded = true;
									break;
								default:
									continue;
							}
							// Reached only after a target name matched, so the loop stops here.
							// For elements [XG driving function, ToolSpindle, YG driving
							// function], the first two are reported and the third stays undecoded.
							if (SyntaxElement.IsCommandFullyDecoded) break;
						}
					}
				}
				else if (KeyValuePair.Value.First().TiscrString as string == MessagesISO.ChainThreadType && _Function is ActivationModeSpindleAxisPto)
				{
					((ActivationModeSpindleAxisPto)_Function).ChainThreadType = GetFunctionParameter<double>(KeyValuePair.Value, KeyValuePair.Value.First().ISOLanguageString);
					// Flags only the leading element, although GetFunctionParameter reads the
					// value from the whole group.
					KeyValuePair.Value.First().IsCommandFullyDecoded = true;
				}
			}
		}
	}
}
