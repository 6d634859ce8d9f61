using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage
{
    /// <summary>
    /// Names the Asia machine language (TMCISOLanguageAsiaMachine.cs) uses that no part of the code base declares.
    /// </summary>
    public partial class TMCISOLanguageAsiaMachine
    {
        /// <summary>
        /// The axis-settings and XTI functions the Asia table creates as members of a TMCASIA_ISOLanguageBase, a class that exists
        /// nowhere; nothing shows their work, so creating or interpreting one throws ("target not determined").
        /// </summary>
        protected static class TMCASIA_ISOLanguageBase
        {
            public class XAxisFunctionSettings : UndeterminedFunction { }
            public class YAxisFunctionSettings : UndeterminedFunction { }
            public class ZAxisCha3FunctionSettings : UndeterminedFunction { }
            public class ZAxisCha4FunctionSettings : UndeterminedFunction { }
            public class XTIValueAuxFunction : UndeterminedFunction { }
            public class XTIIncrementAuxFunction : UndeterminedFunction { }
        }

        /// <summary>The step between the channels the Asia tables are copied to: a hidden constant, not available.</summary>
        private static int NbChannelOffset
        {
            get { throw new NotSupportedException("TMCISOLanguageAsiaMachine.NbChannelOffset: hidden constant, not available."); }
        }

        /// <summary>
        /// The element's number converted with its unit, as the G925 decoder reads it; nothing shows which conversion, so the
        /// target is not determined.
        /// </summary>
        private object GetConvertedNumberWithUnit(SyntaxAnalyserCodeElement _Element)
        {
            throw new NotSupportedException("TMCISOLanguageAsiaMachine.GetConvertedNumberWithUnit: target not determined");
        }
    }
}
