/*
 * Builds a per-channel table of M auxiliary functions and turns a tool block into a
 * ToolSetFunction. GetLanguageSpecificMAuxFunctions starts from the base class table, builds one
 * string-keyed map whose first five entries depend on a feature check, and merges that map into
 * each channel in its loop range. SetToolParameters creates a ToolSetFunction for a block and
 * fills it from the block's own code element. It then lets DecodeGeometryTool read the keyed code
 * elements into that function and inserts the function into the caller's list.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class  SwissDT38_5ISO_A: ISOFanucTypeA 
    {
        #region IISOAnalyzerLanguage

        /// <summary>
        /// Returns language specific auxiliary functions
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base table is what gets extended and returned, so entries the base class added
            // for keys not set below stay in place for existing channels.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> auxFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Add throws ArgumentException on a repeated key, so every resource string used as a
            // key below must resolve to a distinct value or building the map fails.
            Dictionary<string, IInterpretableFunction> mAuxRangesFunctionDictionary = new Dictionary<string, IInterpretableFunction>();
            IEnumerator<KeyValuePair<string, IInterpretableFunction>> auxFunctionsIterator;
            KeyValuePair<string, IInterpretableFunction> auxFunctionPair;

            // Only the factory differs between the two branches; the same five keys are filled
            // either way, so later code can rely on them being present.
            if (SelfInstanceHolder050.HasFeature(_Features))
            {
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11162), SingletonHolder28.CreateEnabledFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11169), SingletonHolder28.CreateEnabledFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11176), SingletonHolder28.CreateEnabledFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11194), SingletonHolder28.CreateEnabledFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11230), SingletonHolder28.CreateEnabledFunction());
            }
            else
            {
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11162), TokenHolder57.CreateAlternateMAuxFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11169), TokenHolder57.CreateAlternateMAuxFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11176), TokenHolder57.CreateAlternateMAuxFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11194), TokenHolder57.CreateAlternateMAuxFunction());
                mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11230), TokenHolder57.CreateAlternateMAuxFunction());
            }

            // These entries are added whatever the feature check gave; several keys share the same
            // factory call but still get separate calls and so separate return values.
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11071), SingletonHolder0275.CreateSpindleFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8356), Holder27.CreateAuxFunctionB());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12253), StaticHolder0152.CreateAuxFunctionC());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12612), ClockFace.CreateProgramStopFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8349), StaticHolder051.CreateDwellFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12619), TokenHolder95.CreateOrientFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12626), StaticHolder113.CreateClampFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12633), InstanceHolder0752.CreateUnclampFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12640), StaticHolder073.CreateToolLengthFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12647), SelfHolder049.CreateToolRadiusFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12654), InstanceHolder1014.CreateWorkOffsetFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12661), TokenHolder101.CreateMirrorFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(12668), Holder112.CreateScaleFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8796), SingletonHolder0612.CreateCoolantFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8803), SelfHolder0332.CreateAirFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8817), SingletonHolder0612.CreateCoolantFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8824), SelfHolder0332.CreateAirFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8838), SingletonHolder0612.CreateCoolantFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8847), SelfHolder0332.CreateAirFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8892), SingletonHolder0612.CreateCoolantFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(8901), SelfHolder0332.CreateAirFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11085), SingletonHolder0612.CreateCoolantFunction());
            mAuxRangesFunctionDictionary.Add(StringResources.GetMessage(11076), SelfHolder0332.CreateAirFunction());

            // replace default M auxiliary functions in those of the analyzed language
            for (int channelIndex = EmbeddedDataReader.GetInt(48680); channelIndex <= _NbChannel; channelIndex += EmbeddedDataReader.GetInt(48684))
            {
                // Loop bounds come from embedded data and the step is added after each pass; when
                // _NbChannel is below the start value the body never runs and the base table is
                // returned unchanged.
                if (!auxFunctions.ContainsKey(channelIndex))
                {
                    // A channel missing from the base table gets a whole entry from
                    // CopyFunctionMap and skips the merge below, since there are no base entries
                    // to keep.
                    auxFunctions.Add(channelIndex, SingletonHolder0883.CopyFunctionMap(mAuxRangesFunctionDictionary));
                    continue;
                }

                // Walking the enumerator by hand with Dispose in finally does the same as foreach,
                // so the enumerator is released even if an assignment throws.
                auxFunctionsIterator = mAuxRangesFunctionDictionary.GetEnumerator();
                try
                {
                    while (auxFunctionsIterator.MoveNext())
                    {
                        auxFunctionPair = auxFunctionsIterator.Current;
                        // The indexer setter replaces an existing key or adds a new one without
                        // throwing, unlike Add; the same function object references are stored
                        // into every channel that already existed.
                        auxFunctions[channelIndex][auxFunctionPair.Key] = auxFunctionPair.Value;
                    }
                }
                finally
                {
                    auxFunctionsIterator.Dispose();
                }
            }
            // The returned dictionary is the one obtained from the base call, now holding the
            // merged entries.
            return auxFunctions;
        }

        /// <summary>
        /// Decodes the Geometry Tools.
        /// </summary>
        /// <param name="_Function"> The function. </param>
        /// <param name="_SyntaxCodeElements"> The syntax code elements. </param>
        /// <param name="_ProgramContext">The language specific program context</param>
        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Every entry is visited, but only the one whose key equals the resource string is
            // used; dictionary keys are distinct, so at most one entry matches.
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> codeElementListIterator = _SyntaxCodeElements.GetEnumerator();

            try
            {
                while (codeElementListIterator.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codeElementListPair = codeElementListIterator.Current;

                    // The == operator on strings compares ordinally, so the match is
                    // case-sensitive regardless of the comparer the dictionary uses.
                    if (codeElementListPair.Key == StringResources.GetMessage(9000))
                    {
                        // Only the first code element of the list is read and parsed as int; First
                        // throws InvalidOperationException if that list is empty.
                        InstanceHolder0219.SetFunctionParameter(_Function, GetFunctionParameter<int>(StringResources.GetMessage(9000), ParameterValueWrapper.Wrap(codeElementListPair.Value.First())));
                        // The same first element is flagged, with the flag value taken from
                        // embedded data compared with zero.
                        BothHolder63.SetFlag(codeElementListPair.Value.First(), EmbeddedDataReader.GetInt(48688) != 0);
                    }
                }
            }
            finally
            {
                // The null check is defensive here, since GetEnumerator has already returned
                // before the try block is entered.
                if (codeElementListIterator != null)
                {
                    codeElementListIterator.Dispose();
                }
            }

            // This check runs after the scan, so it reads back any parameter the loop set; when it
            // is false, a default built from the same resource key is set instead.
            if (!SelfHolder0052.Negate(DefaultHolder42.GetToolSetFunction(_Function)))
            {
                InstanceHolder0219.SetFunctionParameter(_Function, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000)));
            }
        }

        /// <summary>
        /// Sets the tool parameters.
        /// </summary>
        /// <param name="_ProgramContext">The program context.</param>
        /// <param name="_Block">The block.</param>
        /// <param name="_SyntaxAnalyserCodeElement">The syntax analyser code element.</param>
        /// <param name="_CodeElements">The code elements.</param>
        /// <param name="_AuxFunctions">The aux functions.</param>
        public override void SetToolParameters(
            ProgramContext _ProgramContext,
            Block _Block,
            SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements,
            List<IInterpretableFunction> _AuxFunctions)
        {
            // A new function object is created for each call, so each tool block yields its own
            // entry in _AuxFunctions.
            ToolSetFunction function = InstanceHolder0944.CreateToolSetFunction();
            function.inputBlock = _Block;
            // The flag value is read from embedded data and compared with zero, so any nonzero
            // stored value gives true.
            SelfInstanceHolder037.SetToolFlag(function, EmbeddedDataReader.GetInt(48692) != 0);
            WarehouseBins.Initialize(function, ParameterValueWrapper.Wrap(_SyntaxAnalyserCodeElement));
            // The tool value is parsed as int from the block's own code element under the resource
            // key, which is separate from the keyed elements DecodeGeometryTool reads.
            RetryHolder.SetToolValue(function, this.GetFunctionParameter<int>(StringResources.GetMessage(1480), ParameterValueWrapper.Wrap(_SyntaxAnalyserCodeElement)));

            // Decoding is done on the function before it is inserted, so it enters the list
            // already filled.
            DecodeGeometryTool(function, _CodeElements, _ProgramContext);

            // The position comes from embedded data; List.Insert throws
            // ArgumentOutOfRangeException if it exceeds the list's current Count.
            _AuxFunctions.Insert(EmbeddedDataReader.GetInt(48696), function);
        }
        #endregion    
    }
}
