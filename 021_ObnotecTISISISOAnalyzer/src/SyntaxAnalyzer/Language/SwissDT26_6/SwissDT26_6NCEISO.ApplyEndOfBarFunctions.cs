/*
 * Assigns the parameters of an end of bar test from the parameter letters found in one block, then
 * gives a default to every field still unset. The loop reads the first code element of each of the
 * letters x, y, z, i, j, k, a, h and l. It converts that element through GetFunctionParameter and
 * marks it as interpreted. A second pass asks NCAliasCalculator whether each of the nine fields
 * has a revised value and, if not, fills it from the letter-only GetFunctionParameter overload.
 * This pass must follow the loop, since it judges each field by what the loop left in it.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
	public partial class SwissDT26_6NCEISO : ISOFanucTypeA
	{
		/// <summary>
		/// Assigns the parameters of an end of bar test and sets the default value of each parameter left unset.
		/// </summary>
		/// <param name="functionRoot">The end of bar test function.</param>
		/// <param name="parametersDictionary">The parameters found in the block.</param>
		/// <param name="programContext">The program context.</param>
		private void ApplyEndOfBarFunctions(IInterpretableFunction functionRoot, IDictionary<string, List<SyntaxAnalyserCodeElement>> parametersDictionary, ProgramContext programContext)
		{
			// The cast throws an InvalidCastException unless the caller passes an EndOfBarTest, so
			// this method must only be called for that function.
			TMCISOLanguageBase.EndOfBarTest endOfBarTest = (TMCISOLanguageBase.EndOfBarTest)functionRoot;

			// Keys that match none of the nine letters fall through every branch untouched, and
			// their code elements are not marked as interpreted here.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameterEntry in parametersDictionary)
			{
				if (parameterEntry.Key == AliasChars.x.ToString())
				{
					// Only the first element of the list is read and flagged, so if a letter
					// occurs twice in the block, the later elements keep IsInterpreted unset.
					// First() throws if a key maps to an empty list.
					endOfBarTest.x = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
					parameterEntry.Value.First().IsInterpreted = true;
				}
				else
				{
					if (parameterEntry.Key == AliasChars.y.ToString())
					{
						#region y
						endOfBarTest.y = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
						parameterEntry.Value.First().IsInterpreted = true;
						#endregion
					}
					else
					{
						if (parameterEntry.Key == AliasChars.z.ToString())
						{
							#region z
							endOfBarTest.z = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
							parameterEntry.Value.First().IsInterpreted = true;
							#endregion
						}
						else
						{
							if (parameterEntry.Key == AliasChars.i.ToString())
							{
								endOfBarTest.i = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
								parameterEntry.Value.First().IsInterpreted = true;
							}
							else
							{
								if (parameterEntry.Key == AliasChars.j.ToString())
								{
									#region j
									endOfBarTest.j = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
									parameterEntry.Value.First().IsInterpreted = true;
									#endregion
								}
								else
								{
									if (parameterEntry.Key == AliasChars.k.ToString())
									{
										#region k
										endOfBarTest.k = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
										parameterEntry.Value.First().IsInterpreted = true;
										#endregion
									}
									else
									{
										if (parameterEntry.Key == AliasChars.a.ToString())
										{
											#region a
											endOfBarTest.a = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
											parameterEntry.Value.First().IsInterpreted = true;
											#endregion
										}
										else
										{
											if (parameterEntry.Key == AliasChars.h.ToString())
											{
												#region h
												// h is the only parameter read as an int; every
												// other letter is converted as a double.
												endOfBarTest.h = GetFunctionParameter<int>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
												parameterEntry.Value.First().IsInterpreted = true;
												#endregion
											}
											else
											{
												if (parameterEntry.Key == AliasChars.l.ToString())
												{
													endOfBarTest.l = GetFunctionParameter<double>(parameterEntry.Key, (parameterEntry.Value.First()).GetAliasDependentParameterValue());
													parameterEntry.Value.First().IsInterpreted = true;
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
			// Each field keeps its current value when HasValueRevised reports it as revised, and
			// otherwise takes the default for its letter. For example, a block with only X and Z
			// keeps the loop's x and z and defaults the other seven fields, as long as the
			// calculator reports x and z as revised.
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.x))
			{
				endOfBarTest.x = GetFunctionParameter<double>(AliasChars.x);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.y))
			{
				endOfBarTest.y = GetFunctionParameter<double>(AliasChars.y);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.z))
			{
				endOfBarTest.z = GetFunctionParameter<double>(AliasChars.z);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.i))
			{
				endOfBarTest.i = GetFunctionParameter<double>(AliasChars.i);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.j))
			{
				endOfBarTest.j = GetFunctionParameter<double>(AliasChars.j);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.k))
			{
				endOfBarTest.k = GetFunctionParameter<double>(AliasChars.k);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.a))
			{
				endOfBarTest.a = GetFunctionParameter<double>(AliasChars.a);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.h))
			{
				// h takes its default through the int overload, matching how the loop converts it.
				endOfBarTest.h = GetFunctionParameter<int>(AliasChars.h);
			}
			if (!NCAliasCalculator.GetInstance.HasValueRevised(endOfBarTest.l))
			{
				// l is the last of the nine fields checked. Any field added to the loop also needs
				// its own default check here, or it stays unset when the block omits it.
				endOfBarTest.l = GetFunctionParameter<double>(AliasChars.l);
			}
		}
	}
}
