/*
 * Fills a ConstantSurfaceSpeedFunctionOFF from a program's syntax elements, grouped by block key.
 * Blocks led by G50 supply the speed. Blocks led by G92 supply integer parameters, routed by
 * address letter into fields A through I, and each element used is marked as analyzed. After the
 * scan, any modification flag still false is taken from the program context, so flags raised by
 * the blocks take precedence.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using Constants = Obnotec.TISIS.ISOAnalyzer.Data.Constants;

    public abstract partial class ISOLanguageBase : ILanguage
    {
        public void DecodeConstantSurfaceSpeedFunctionOFF(IInterpretableFunction _Function,
                                                          IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
                                                          ProgramContext _ProgramContext)
        {
            // The caller must pass a ConstantSurfaceSpeedFunctionOFF or a subtype of it, or this
            // cast throws.
            ConstantSurfaceSpeedFunctionOFF F = (ConstantSurfaceSpeedFunctionOFF)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> ElementsOfBlock in _SyntaxCodeElements)
            {
                // Only a block's first element decides how the block is read; First() throws on an
                // empty list, so every block must hold at least one element.
                if (ElementsOfBlock.Value.First().Code.Equals(Constants.G50))
                {
                    // When several blocks start with G50, the last one enumerated sets Speed.
                    F.Speed = GetFunctionParameter<double>(ElementsOfBlock.Value, ElementsOfBlock.Value.First());

                    F.SpeedModified = true;
                }

                if (ElementsOfBlock.Value.First().Code.Equals(Constants.G92))
                {
                    // Every element of the block except the G92 code itself is visited.
                    foreach (SyntaxAnalyserCodeElement Element in ElementsOfBlock.Value.Where(SyntaxCodeElement => !SyntaxCodeElement.Code.Equals(Constants.G92)))
                    {
                        // The target field depends only on the key's first character, upper-cased
                        // so that "q" and "Q" both fill D; an empty key value would throw here.
                        string Character = Element.Code.Key.Value[0].ToString().ToUpperInvariant();

                        // Letters without a case are skipped, and their elements stay unmarked.
                        switch (Character)
                        {
                            case "A":
                                {
                                    F.A = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            // B and T write the same field, so in a block holding both, the later
                            // one in the list wins.
                            case "B":
                            case "T":
                                {
                                    F.B = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            case "C":
                                {
                                    F.C = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            // From here on, letters and field names differ: Q fills D, V fills E,
                            // U fills F, W fills G, P fills H and H fills I.
                            case "Q":
                                {
                                    F.D = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            case "V":
                                {
                                    F.E = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            case "U":
                                {
                                    F.F = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            case "W":
                                {
                                    F.G = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            case "P":
                                {
                                    F.H = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                            case "H":
                                {
                                    F.I = GetFunctionParameter<int>(ElementsOfBlock.Value, Element);

                                    Element.SemanticAnalyzed = true;

                                    break;
                                }
                        }//switch
                    }
                }
            }

            // The context is consulted only while the flag is still false, so a flag that is
            // already true is never reset.
            if (!F.AModified)
            {
                F.AModified = ElementModified(_ProgramContext.Material);
            }

            if (!F.SpeedModified)
            {
                F.SpeedModified = ElementModified(_ProgramContext.MaterialSpeed);
            }

            // Only the Asia subtype has a B flag, and for it MaterialPosition plays the role that
            // Material and MaterialSpeed play above.
            if (_Function is ConstantSurfaceSpeedFunctionOFFAsia)
            {
                ConstantSurfaceSpeedFunctionOFFAsia Function = _Function as ConstantSurfaceSpeedFunctionOFFAsia;

                if (!Function.BModified)
                {
                    Function.BModified = ElementModified(_ProgramContext.MaterialPosition);
                }
            }
        }
    }
}
