/*
 * Copies the numbered macro arguments of a numerical-engraving call onto its function object while
 * the program is being analysed, and hands every other function type to the base class's parameter
 * reader. Each matched argument is converted from the code text of its first element, stored in a
 * property and then passed to WriteFunctionValue.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {

        /// <summary>
        /// Fills the engraving function's properties from parameters, whose keys are argument names
        /// such as "#2" and whose values are the code elements found for that argument; context is
        /// used only when the call is passed to the base reader.
        /// </summary>
        private void ReadEngravingParameters(IInterpretableFunction function, 
            IDictionary<string, List<Data.SyntaxAnalyserCodeElement>> parameters ,
            Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context
            )
        {
            // The pattern match both selects the engraving case and casts function to it, so no
            // separate type check is needed.
            switch (function)
            {

                case G973_PP_NumericalEngraving current:
                    {
                        // Arguments are handled in the order the dictionary enumerates them, so
                        // the WriteFunctionValue calls follow that order, not the numeric order of
                        // the keys.
                        foreach (var param in parameters)
                        {
                            // A key that matches none of the branches below, for example "#5", is
                            // skipped without error and leaves its property unchanged.
                            if (param.Key.Compare("#2"))
                            {
                                // Only the first element's Code is taken as the raw text; First()
                                // throws InvalidOperationException if an argument has an empty
                                // element list.
                                current.StringToEngrave = GetFunctionParameter<int>(param.Value, param.Value.First().Code);
                                // Writes the value that was just stored back to the function; the
                                // same assign-then-write pair is repeated in every branch.
                                current.WriteFunctionValue(current.StringToEngrave, true);
                            }
                            else if (param.Key.Compare("#3"))
                            {
                                current.From = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.From, true);
                            }
                            else if (param.Key.Compare("#4"))
                            {
                                // Like StringToEngrave and Depth, this argument is read as an int,
                                // while every other engraving argument is read as a double.
                                current.To = GetFunctionParameter<int>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.To, true);
                            }
                            else if (param.Key.Compare("#1"))
                            {
                                current.RealX = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.RealX, true);
                            }
                            else if (param.Key.Compare("#6"))
                            {
                                current.Diameter = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Diameter, true);
                            }
                            else if (param.Key.Compare("#7"))
                            {
                                current.Width = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Width, true);
                            }
                            else if (param.Key.Compare("#8"))
                            {
                                current.ZDeviation = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.ZDeviation, true);
                            }
                            else if (param.Key.Compare("#9"))
                            {
                                current.Advance = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Advance, true);
                            }
                            else if (param.Key.Compare("#10"))
                            {
                                current.Depth = GetFunctionParameter<int>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Depth, true);
                            }
                            else if (param.Key.Compare("#11"))
                            {
                                current.Depth2 = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Depth2, true);
                            }
                            else if (param.Key.Compare("#16"))
                            {
                                // "#16" is checked before "#12", so the branches do not follow key
                                // order; since each key matches at most one branch, the order only
                                // changes readability.
                                current.Depth3 = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Depth3, true);
                            }
                            else if (param.Key.Compare("#12"))
                            {
                                current.Angle = GetFunctionParameter<double>(param.Value, param.Value.First().Code);
                                current.WriteFunctionValue(current.Angle, true);
                            }
                        }

                        break;
                    }

                default:
                    {
                        // Any function that is not an engraving call is parsed by the base class's
                        // general ReadFunctionParameters with the same arguments and context.
                        base.ReadFunctionParameters(function, parameters, context);
                        break;
                    }
            }
        }
    }
}
