using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage
{
    /// <summary>
    /// The special G functions the Swiss machine language adds to every channel (TMCISOLanguageSwissMachine.cs). No class of the
    /// code base lists them and nothing names which functions they are, so the list is not available.
    /// </summary>
    internal static class ISOLanguageSpecificFunctions
    {
        internal static IEnumerable<KeyValuePair<string, IInterpretableFunction>> GetSpecialGFunctions()
        {
            throw new NotSupportedException("ISOLanguageSpecificFunctions.GetSpecialGFunctions: target not determined");
        }
    }
}
