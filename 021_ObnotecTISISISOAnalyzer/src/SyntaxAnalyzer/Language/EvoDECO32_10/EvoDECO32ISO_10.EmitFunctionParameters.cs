/*
 * Fills a tool-indexing function from the address words of one parsed block: T, P, M and S give
 * the tool, part counter, magazine and second tool offset numbers. Each value that is still not
 * valid afterwards is taken from the program context's last saved value, so an omitted word
 * inherits an earlier setting.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10 {
    public partial class EvoDECO32ISO_10 : Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage.TMCISOLanguageSwissMachine4Channel {
        /// <summary>
        /// Tool indexing
        /// 
        ///  TOOL_INDEXING = Index tool
        /// 
        /// TOOL_NUMBER
        /// </summary>
        private void EmitFunctionParameters(Functions.IInterpretableFunction iFunction, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> codeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext programContext) {
            // The direct cast throws InvalidCastException if the function passed in is not a
            // ToolIndexing.
            Functions.TMCISOLanguageBase.ToolIndexing toolIndexing = (Functions.TMCISOLanguageBase.ToolIndexing)iFunction;
            // Keys are address letters mapped to their code elements; letters other than T, P, M
            // and S are ignored, and only the first element of each list is read, so an empty list
            // makes First throw.
            foreach (var current in codeElements) {
                if (current.Key.IsEqualTo("T")) {
                    toolIndexing.ToolNumber = GetFunctionParameter<int>(current.Key, System.Linq.Enumerable.First(current.Value).StringData);
                    // The Has flag records that the word appeared in the block, even if its value
                    // later fails validation.
                    toolIndexing.HasToolNumber = true;
                }
                else if (current.Key.IsEqualTo("P")) {
                    toolIndexing.PartCounterNumber = GetFunctionParameter<int>(current.Key, System.Linq.Enumerable.First(current.Value).StringData);
                    toolIndexing.HasPartCounterNumber = true;
                }
                else if (current.Key.IsEqualTo("M")) {
                    toolIndexing.MagazineNumber = GetFunctionParameter<int>(current.Key, System.Linq.Enumerable.First(current.Value).StringData);
                    toolIndexing.HasMagazine = true;
                }
                else if (current.Key.IsEqualTo("S")) {
                    toolIndexing.SecondToolOffsetNumber = GetFunctionParameter<double>(current.Key, System.Linq.Enumerable.First(current.Value).StringData);
                    toolIndexing.HasSecondToolOffsetNumber = true;
                }
            }
            // Fallbacks run after the loop, so a missing word and an invalid parsed value are
            // treated alike; the Has flags are left unchanged, so a value taken from the context
            // keeps its flag false.
            if (!Data.NumericalParametersAnalyzer.IsValid(toolIndexing.ToolNumber))
            {
                toolIndexing.ToolNumber = programContext.LastToolNumberSaved;
            }
            if (!Data.NumericalParametersAnalyzer.IsValid(toolIndexing.PartCounterNumber))
            {
                toolIndexing.PartCounterNumber = programContext.LastPartCounterNumberSaved;
            }
            if (!Data.NumericalParametersAnalyzer.IsValid(toolIndexing.MagazineNumber))
            {
                toolIndexing.MagazineNumber = programContext.LastMagazineNumberSaved;
            }
            // SecondToolOffsetNumber is a double but goes through the same IsValid check and
            // fallback as the three integer values.
            if (!Data.NumericalParametersAnalyzer.IsValid(toolIndexing.SecondToolOffsetNumber))
            {
                toolIndexing.SecondToolOffsetNumber = programContext.LastSecondToolOffsetNumberSaved;
            }
        }
    }
}
