/*
 * Copies the parameters of a parsed G960 inclined thread milling block onto its cycle object. The
 * method casts the function, then walks every syntax key. For each recognised key it converts the
 * first code element into an int or a double, stores the value on the cycle under that same key,
 * and marks the element as interpreted. Keys with no matching case are skipped, and their elements
 * are left unmarked.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// _Function must be a G960_InclinedThreadMilling, or the cast below throws
        /// InvalidCastException. Each recognised key's list must hold at least one element, because
        /// First() throws on an empty list. Only the first element is read and marked, so any
        /// further elements under the same key stay unmarked.
        /// </summary>
        public void DecodeG960PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var g960 = (G960_InclinedThreadMilling)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> syntaxElement in _SyntaxCodeElements)
            {
                switch (syntaxElement.Key)
                {
                    // Each case discards the switched value and compares the key with ==, so
                    // string equality picks the branch. The first case whose key matches runs, and
                    // then break ends the switch for that key.
                    case var _ when syntaxElement.Key == ISOLanguage.ThreadOverlap:
                        // Solape de rosca
                        g960.AsCycle().SetParameter(ISOLanguage.ThreadOverlap, GetFunctionParameter<int>(syntaxElement.Key, syntaxElement.Value.First()));
                        // This call runs only after the value is converted and stored. If
                        // GetFunctionParameter throws on a malformed value, the exception leaves
                        // before this line and the element is never flagged as interpreted.
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.PTOInicialXWorkingPlaneX:
                        // Coordenada en X del origen del plano de trabajo
                        g960.AsCycle().SetParameter(ISOLanguage.PTOInicialXWorkingPlaneX, GetFunctionParameter<double>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.PTOInicialYWorkingPlaneY:
                        // Coordenada en Y del origen del plano de trabajo
                        g960.AsCycle().SetParameter(ISOLanguage.PTOInicialYWorkingPlaneY, GetFunctionParameter<double>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.PTOInicialZWorkingPlaneZ:
                        // Coordenada en Z del origen del plano de trabajo
                        g960.AsCycle().SetParameter(ISOLanguage.PTOInicialZWorkingPlaneZ, GetFunctionParameter<double>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.ProfundidadPasada:
                        // Profundidad de la última pasada
                        g960.AsCycle().SetParameter(ISOLanguage.ProfundidadPasada, GetFunctionParameter<double>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    // The pass count is read as a double, like the depth and finish values. Only
                    // the overlap, auto improve and offset keys are converted to int.
                    case var _ when syntaxElement.Key == ISOLanguage.NumeroPasadas:
                        // Número de pasadas
                        g960.AsCycle().SetParameter(ISOLanguage.NumeroPasadas, GetFunctionParameter<double>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.Acabado:
                        // Acabado
                        g960.AsCycle().SetParameter(ISOLanguage.Acabado, GetFunctionParameter<double>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.AutoImprove:
                        // Mejora automatica
                        g960.AsCycle().SetParameter(ISOLanguage.AutoImprove, GetFunctionParameter<int>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    case var _ when syntaxElement.Key == ISOLanguage.Offset:
                        // Ajuste diametro fresa
                        g960.AsCycle().SetParameter(ISOLanguage.Offset, GetFunctionParameter<int>(syntaxElement.Key, syntaxElement.Value.First()));
                        SetAsInterpreted(syntaxElement.Value.First(), true);
                        break;
                    // Keys that none of the cases above handle fall through here and are ignored.
                    default:
                        break;
                }
            }
        }
    }
}
