/*
 * Fills a HobbingMode object from a call's named parameters. Each entry in the keyed element
 * collection is matched against ten resource-string parameter names. A match converts the entry's
 * first element to an int or a double, stores it in the matching property, and sets a flag on that
 * element through BothHolder63 from an embedded integer. After the loop, every property that still
 * has no value gets a default, so the object is complete once the method returns.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// _Function must really be a HobbingMode. Each key in _SyntaxCodeElements names one
        /// parameter. _ProgramContext is not read here.
        /// </summary>
        public override void DecodeG952Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException if _Function is any other type, before
            // any parameter is read.
            HobbingMode hobbingMode = (HobbingMode)_Function;
            foreach (var elementarySyntaxCollection in _SyntaxCodeElements)
            {
                // Only the first element of each list is read. First() throws
                // InvalidOperationException on an empty list, so every matched key needs at least
                // one element.
                List<SyntaxAnalyserCodeElement> _SyntaxCodeElement = elementarySyntaxCollection.Value;
                // Keys that match none of the ten names fall through the whole else-if chain and
                // are ignored. Because dictionary keys are unique, each parameter is assigned at
                // most once per call.
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(4852))
                {
                    // The key is passed along with the wrapped element, so the conversion knows
                    // which parameter it is reading. The type argument sets the property's type:
                    // int here, double for the three distance-like values below.
                    var _DefInt = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    hobbingMode.DefInt = _DefInt;
                    // The embedded integer becomes a bool: any nonzero value gives true and 0
                    // gives false. Each parameter reads its own slot, stepping by four from 33076
                    // up to 33112.
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33076) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(4855))
                {
                    var _DefSli = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    hobbingMode.DefSli = _DefSli;
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33080) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(2876))
                {
                    var _DefShf = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    hobbingMode.DefShf = _DefShf;
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33084) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(7801))
                {
                    hobbingMode.HobbingAndPickOperations = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33088) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(9003))
                {
                    // The value is read as a double, unlike the int parameters before it, and is
                    // paired with InstanceHolder0745 rather than InstanceHolder0774 when a default
                    // is needed.
                    hobbingMode.StockDistance = GetFunctionParameter<double>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33092) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(9089))
                {
                    hobbingMode.HobbingOutgoingMode = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33096) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(8338))
                {
                    hobbingMode.HobbingTangentialAppoach = GetFunctionParameter<double>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33100) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(1480))
                {
                    hobbingMode.HobbingMode1ClampingUnit = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33104) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(9000))
                {
                    hobbingMode.PickMode1ClampingUnit = GetFunctionParameter<int>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33108) != 0);
                }
                else
                if (elementarySyntaxCollection.Key == StringResources.GetMessage(9101))
                {
                    hobbingMode.TangentialEntryInFace = GetFunctionParameter<double>(elementarySyntaxCollection.Key, ParameterValueWrapper.Wrap(_SyntaxCodeElement.First()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.First(), EmbeddedDataReader.GetInt(33112) != 0);
                }
            }
            // A default is applied only when the property is still null after the loop. A parsed
            // value is kept even when it is 0: if DefInt was read as 0, HasValue is true and the
            // default is skipped. A value already set on the object before this call is also kept.
            if (!hobbingMode.DefInt.HasValue) hobbingMode.DefInt = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852));
            if (!hobbingMode.DefSli.HasValue) hobbingMode.DefSli = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855));
            if (!hobbingMode.DefShf.HasValue) hobbingMode.DefShf = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2876));
            if (!hobbingMode.HobbingAndPickOperations.HasValue) hobbingMode.HobbingAndPickOperations = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(7801));
            // Double properties take their default from InstanceHolder0745.CreateDefaultValue, and
            // int properties from InstanceHolder0774.CreateDefaultToolSet. The default lookup uses
            // the same resource key as the parsing branch, so both refer to one parameter name.
            if (!hobbingMode.StockDistance.HasValue) hobbingMode.StockDistance = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9003));
            if (!hobbingMode.HobbingOutgoingMode.HasValue) hobbingMode.HobbingOutgoingMode = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9089));
            if (!hobbingMode.HobbingTangentialAppoach.HasValue) hobbingMode.HobbingTangentialAppoach = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8338));
            if (!hobbingMode.HobbingMode1ClampingUnit.HasValue) hobbingMode.HobbingMode1ClampingUnit = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(1480));
            if (!hobbingMode.PickMode1ClampingUnit.HasValue) hobbingMode.PickMode1ClampingUnit = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000));
            // This is the last of the ten default checks, one for each branch in the loop. A new
            // parameter needs both a branch and a check here.
            if (!hobbingMode.TangentialEntryInFace.HasValue) hobbingMode.TangentialEntryInFace = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9101));
        }
    }
}
