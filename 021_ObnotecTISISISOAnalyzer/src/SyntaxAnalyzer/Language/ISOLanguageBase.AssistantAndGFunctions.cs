/*
 * Builds the list of assistant entries for the language's function codes and recognises G words
 * that name main or extension functions. GetLanguageSpecificAssistantFunctions first takes the
 * language-specific dictionary and then passes three further dictionaries through
 * MergeFunctionDictionary. Each pass skips a code that already has an entry, so earlier sources
 * take precedence over later ones. ExistingGFunction checks each G word of a block against the
 * channel's 8065 dictionaries and builds function copies for words found in neither.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region properties

        /// <summary>
        /// Reads and writes the channelCount field directly, with no range check.
        /// </summary>
        public int ChannelNumber
        {
            get { return this.channelCount; }
            set { this.channelCount = value; }
        }

        #endregion

        #region	public methods

        /// <summary>
        /// Walks the three-level dictionary (key, group, function code) in order. A code is added
        /// only when TryGetFunctionCode accepts its key, no entry with that Text exists yet, and
        /// its type carries a non-empty FunctionAttribute syntax.
        /// </summary>
        public List<ISOAssistantData> GetLanguageSpecificAssistantFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            List<ISOAssistantData> mLanguageSpecificAssistantData = new List<ISOAssistantData>();
            foreach (KeyValuePair<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> functionExtensionEntry in this.LanguageSpecificFunctions)
            {
                foreach (KeyValuePair<string, IDictionary<string, IInterpretableFunction>> functionExtensionGroupEntry in functionExtensionEntry.Value)
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> functionEntry in functionExtensionGroupEntry.Value)
                    {
                        string currentCode;
                        if (TryGetFunctionCode(functionEntry.Key, out currentCode))
                        {
                            if (!mLanguageSpecificAssistantData.Any(_Data => _Data.Text == currentCode))
                            {
                                string functionSyntax = GetFunctionName(functionEntry.Value);
                                if (!string.IsNullOrEmpty(functionSyntax))
                                {
                                    mLanguageSpecificAssistantData.Add(new ISOAssistantData(functionExtensionEntry.Key, functionExtensionGroupEntry.Key, currentCode, functionSyntax, functionEntry.Value));
                                }
                            }
                        }
                    }
                }
            }
            // The channel functions are rebuilt as a Dictionary with values typed as IDictionary
            // so they match MergeFunctionDictionary's parameter.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> nbchannelFunc = this.GetChannelFunctions(_NbChannel).ToDictionary(f => f.Key, f => (IDictionary<string, IInterpretableFunction>)f.Value);
            // Merge order sets precedence: channel functions, then the per-channel 8065up set,
            // both grouped under COMMON8065, then the feature-filtered set grouped under
            // COMMON8065UP. A code already added keeps its first group.
            this.MergeFunctionDictionary(ref mLanguageSpecificAssistantData, nbchannelFunc, ResourcesTexts.Resources.COMMON8065);
            this.MergeFunctionDictionary(ref mLanguageSpecificAssistantData, this.mLanguageSpecificFunctions8065up(_NbChannel), ResourcesTexts.Resources.COMMON8065);
            this.MergeFunctionDictionary(ref mLanguageSpecificAssistantData, this.mLanguageSpecificFunctions8065up(_NbChannel, _Features), ResourcesTexts.Resources.COMMON8065UP);
            return mLanguageSpecificAssistantData;
        }

        #endregion

        #region	protected methods

        /// <summary>
        /// Same filtering as the first loop of GetLanguageSpecificAssistantFunctions, except that
        /// every added entry takes _Code as its group instead of the dictionary's own group key.
        /// The list is passed by ref so that a null list can be replaced by a new one the caller
        /// then sees.
        /// </summary>
        protected void MergeFunctionDictionary(ref List<ISOAssistantData> _CurrentAssistantData, Dictionary<int,IDictionary<string,IInterpretableFunction>> _MergeDictionary, string _Code)
        {
            if (_CurrentAssistantData == null)
            {
                _CurrentAssistantData = new List<ISOAssistantData>();
            }

            foreach (var entry in _MergeDictionary)
            {
                foreach (var functionEntry in entry.Value)
                {
                    string currentCode;
                    if (TryGetFunctionCode(functionEntry.Key, out currentCode))
                    {
                        //does not already exits in assistantdata and does not exist in ISO code
                        if (!_CurrentAssistantData.Any(_Data => _Data.Text == currentCode))
                        {
                            string functionSyntax = GetFunctionName(functionEntry.Value);
                            if (!string.IsNullOrEmpty(functionSyntax))
                            {
                                _CurrentAssistantData.Add(new ISOAssistantData(entry.Key, _Code, currentCode, functionSyntax, functionEntry.Value));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns FunctionSyntax from the first FunctionAttribute found on the function's runtime
        /// type. Returns an empty string for a null function or a type without the attribute, and
        /// callers use that to skip the entry.
        /// </summary>
        private string GetFunctionName(IInterpretableFunction _Function)
        {
            if (_Function == null)
            {
                return string.Empty;
            }
            FunctionAttribute functionAttribute = _Function.GetType().GetCustomAttributes(typeof(FunctionAttribute)).FirstOrDefault() as FunctionAttribute;
            if (functionAttribute != null)
            {
                return functionAttribute.FunctionSyntax;
            }
            return string.Empty;
        }

        #endregion

        #region ILanguage Members

        /// <summary>
        /// Only G words qualify, by one of three tests: the value is in KeywordList, it is in
        /// SymbolList, or it is a number of at least 100 whose text starts with 8 or 9. For
        /// example, G800 and G900 pass, while G81 and G200 fail unless listed.
        /// </summary>
        public bool IsMainFunction(CodeElement _CodeElement)
        {
            if (_CodeElement.Key.Value == "G")
            {
                // Because of && binding tighter than ||, the numeric test runs only after both
                // list lookups fail. A value that is not an integer then makes Convert.ToInt32
                // throw FormatException.
                if (this.KeywordList.Contains(_CodeElement.Value) ||
                   this.SymbolList.Contains(_CodeElement.Value) ||
                   Convert.ToInt32(_CodeElement.Value) >= 100 && (_CodeElement.Value.StartsWith("8") || _CodeElement.Value.StartsWith("9")))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Direct access to the syntaxErrors field; the setter replaces the whole list.
        /// </summary>
        public IList<SyntaxException> SyntaxErrors
        {
            get { return this.syntaxErrors; }
            set { this.syntaxErrors = value; }
        }

        /// <summary>
        /// Returns an empty list when the context is null. Otherwise it yields one function per G
        /// element of the block whose value is found in neither 8065 dictionary of the context's
        /// channel.
        /// </summary>
        public List<IInterpretableFunction> ExistingGFunction(Tuple<Block, List<SyntaxAnalyserCodeElement>> _BlockElement, ProgramContext _ProgramContext)
        {
            List<IInterpretableFunction> mGFunctions = new List<IInterpretableFunction>();

            if (_ProgramContext is null)
            {
                return mGFunctions;
            }

            using (IEnumerator<SyntaxAnalyserCodeElement> tEnumerator = _BlockElement.Item2.Where(_T => _T.CodeElement.Key.Value == "G").GetEnumerator())
            {
                while (tEnumerator.MoveNext())
                {
                    SyntaxAnalyserCodeElement tCurrentSyntaxAnalyserCodeElement = tEnumerator.Current;
                    bool tIsAlreadyInDictionary = false;
                    IDictionary<string, IInterpretableFunction> tDictionary = null;

                    // tDictionary stays null unless auxFunctions holds a COMMON8065 group for this
                    // channel. In that case nothing can be added for the element further down.
                    if (this.auxFunctions.ContainsKey(_ProgramContext.NbChannel)
                        && this.auxFunctions[_ProgramContext.NbChannel].ContainsKey(ResourcesTexts.Resources.COMMON8065))
                    {
                        tDictionary = this.auxFunctions[_ProgramContext.NbChannel][ResourcesTexts.Resources.COMMON8065];
                        //check if it is already in the global executor
                        if (tDictionary.ContainsKey(tCurrentSyntaxAnalyserCodeElement.CodeElement.Value))
                        {
                            tIsAlreadyInDictionary = true;
                        }
                    }

                    if (!tIsAlreadyInDictionary)
                    {
                        // A second lookup in functionsByContext; a match there also counts as
                        // already known.
                        if (this.functionsByContext.ContainsKey(_ProgramContext.NbChannel)
                            && this.functionsByContext[_ProgramContext.NbChannel].ContainsKey(ResourcesTexts.Resources.COMMON8065)
                            && this.functionsByContext[_ProgramContext.NbChannel][ResourcesTexts.Resources.COMMON8065].ContainsKey(tCurrentSyntaxAnalyserCodeElement.CodeElement.Value))
                        {
                            tIsAlreadyInDictionary = true;
                        }
                    }

                    if (!tIsAlreadyInDictionary && tDictionary != null)
                    {
                        // The function is fetched under the key COMMON8065UP from the same aux
                        // dictionary, so every unknown G word gets a copy of that one function
                        // bound to its own code element.
                        if (tDictionary.ContainsKey(ResourcesTexts.Resources.COMMON8065UP))
                        {
                            IInterpretableFunction tFunction = tDictionary[ResourcesTexts.Resources.COMMON8065UP].ShallowCopy(tCurrentSyntaxAnalyserCodeElement.CodeElement);
                            // Each copy is tied to the block being analysed so later stages know
                            // where it came from.
                            tFunction.Block = _BlockElement.Item1;
                            mGFunctions.Add(tFunction);
                        }
                    }
                }
            }
            return mGFunctions;
        }

        #endregion
    }
}
