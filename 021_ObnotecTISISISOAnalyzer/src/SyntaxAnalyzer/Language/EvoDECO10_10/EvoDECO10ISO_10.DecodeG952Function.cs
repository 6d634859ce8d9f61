/*
 * Fills a hobbing-cycle function object from the parameters parsed out of one G952 block. Its
 * single method first walks the parsed elements and copies each recognised parameter's value into
 * the matching property on the cycle object, as either an int or a double. It then backfills every
 * property that is still unassigned, using a lookup by parameter name alone. Because the backfill
 * runs second, a value written in the block always wins over the fallback.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        #region Public Methods

        /// <summary>
        /// The method mutates _Function and the elements in _SyntaxCodeElements in place and
        /// returns nothing. It recognises ten parameter keys, and each maps to exactly one
        /// HobbingMode property. It calls two GetFunctionParameter overloads: one takes a key and a
        /// character value, and one takes only a key.
        /// </summary>
        public override void DecodeG952Function(Functions.IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // This is a direct cast, so any function that is not a HobbingMode throws
            // InvalidCastException before any parameter is read.
            Functions.TMCISOLanguageBase.MachiningCycles.HobbingMode hobbingMode = (Functions.TMCISOLanguageBase.MachiningCycles.HobbingMode)_Function;

            // Dictionary keys are unique, so the loop sets each property at most once. Keys that
            // match none of the ten names are skipped and their elements are left untouched.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> syntaxCodeElement in _SyntaxCodeElements)
            {
                // The branches compare the entry's key with resource strings fetched by number,
                // and GetMessage is called again for each comparison on every pass. Only the first
                // element of each list is read. An empty list makes First() throw
                // InvalidOperationException, and any further elements in a list are ignored.
                if (syntaxCodeElement.Key == StringResources.GetMessage(4852))
                {
                    hobbingMode.ApproachAngle = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    // CommaFlag is cleared only on the element that was consumed. Every recognised
                    // branch repeats this same step, so it is reset for any parameter this method
                    // takes.
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(4855))
                {
                    hobbingMode.DepartureAngle = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(2876))
                {
                    hobbingMode.FinishStockAmount = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(7801))
                {
                    hobbingMode.FinishPasses = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(9003))
                {
                    // FeedToCrest, HobStartPosition and xGearDepth are parsed as double. The other
                    // seven properties are parsed as int.
                    hobbingMode.FeedToCrest = GetFunctionParameter<double>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(9089))
                {
                    hobbingMode.FSpecialPathBefore = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(8338))
                {
                    hobbingMode.HobStartPosition = GetFunctionParameter<double>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(1480))
                {
                    hobbingMode.FSpecialPathAfter = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(9000))
                {
                    hobbingMode.xSimmetric = GetFunctionParameter<int>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
                else if (syntaxCodeElement.Key == StringResources.GetMessage(9101))
                {
                    hobbingMode.xGearDepth = GetFunctionParameter<double>(syntaxCodeElement.Key, syntaxCodeElement.Value.First().CharValue);
                    syntaxCodeElement.Value.First().CommaFlag = false;
                }
            }

            // The second phase covers the same ten parameters with the same int or double types.
            // It runs only for properties that GetIncrementalField.IsAssigned reports as unset, so
            // a value already set in the loop is never overwritten. Each fallback value comes from
            // the name-only GetFunctionParameter call and passes through
            // GetIncrementalField.GetValue before it is stored.
            if (!GetIncrementalField.IsAssigned(hobbingMode.ApproachAngle))
                hobbingMode.ApproachAngle = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(4852)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.DepartureAngle))
                hobbingMode.DepartureAngle = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(4855)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.FinishStockAmount))
                hobbingMode.FinishStockAmount = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(2876)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.FinishPasses))
                hobbingMode.FinishPasses = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(7801)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.FeedToCrest))
                hobbingMode.FeedToCrest = GetIncrementalField.GetValue(GetFunctionParameter<double>(StringResources.GetMessage(9003)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.FSpecialPathBefore))
                hobbingMode.FSpecialPathBefore = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(9089)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.HobStartPosition))
                hobbingMode.HobStartPosition = GetIncrementalField.GetValue(GetFunctionParameter<double>(StringResources.GetMessage(8338)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.FSpecialPathAfter))
                hobbingMode.FSpecialPathAfter = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(1480)));

            if (!GetIncrementalField.IsAssigned(hobbingMode.xSimmetric))
                hobbingMode.xSimmetric = GetIncrementalField.GetValue(GetFunctionParameter<int>(StringResources.GetMessage(9000)));

            // This is the last of the ten fallbacks, so after it every property has been either
            // parsed from the block or backfilled.
            if (!GetIncrementalField.IsAssigned(hobbingMode.xGearDepth))
                hobbingMode.xGearDepth = GetIncrementalField.GetValue(GetFunctionParameter<double>(StringResources.GetMessage(9101)));
        }
        #endregion Public Methods
    }
}
