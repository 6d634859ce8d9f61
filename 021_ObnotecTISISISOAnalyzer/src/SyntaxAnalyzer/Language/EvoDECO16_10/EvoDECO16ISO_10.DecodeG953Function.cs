/*
 * Decodes the parameters of a G953 block into a ThreadMillingMode. Each syntax element whose key
 * matches one of eight resource strings is converted to int or double, stored on the matching
 * property and marked Checked. Elements under any other key are left unchecked. A second pass then
 * replaces every property that still holds its initial data value with the parameter-property
 * default, so parameters absent from the block end up with a known default rather than the raw
 * initial value.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        public override void DecodeG953Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException when the caller passes any other
            // function type, so only functions built as ThreadMillingMode can be decoded here.
            ThreadMillingMode tmm = (ThreadMillingMode)_Function;

            // Keys are compared with the resolved resource text one branch at a time, so a key
            // that matches none of the eight falls through every branch and its elements keep
            // their Checked state unchanged.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in _SyntaxCodeElements)
            {
                if (pair.Key == StringResources.GetMessage(4852))
                {
                    // Only the first element of each list is read and marked; further elements
                    // under the same key are ignored, and First() throws if a matched key maps to
                    // an empty list.
                    tmm.Feed = GetFunctionParameter<int>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(7801))
                {
                    tmm.FeedRadial = GetFunctionParameter<int>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(9003))
                {
                    // Final, Outside and Beta are parsed as double; Feed, FeedRadial, Modality,
                    // Radial and Z are parsed as int.
                    tmm.Final = GetFunctionParameter<double>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(9089))
                {
                    tmm.Modality = GetFunctionParameter<int>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(8338))
                {
                    tmm.Outside = GetFunctionParameter<double>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(1480))
                {
                    tmm.Radial = GetFunctionParameter<int>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(9000))
                {
                    tmm.Z = GetFunctionParameter<int>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
                else if (pair.Key == StringResources.GetMessage(9101))
                {
                    tmm.Beta = GetFunctionParameter<double>(pair.Key, pair.Value.First().Value);
                    pair.Value.First().Checked = true;
                }
            }

            // This pass must run after the loop so decoded values are not overwritten. A decoded
            // value that equals the initial constant cannot be told apart from an absent one, so
            // it is replaced by the default as well.
            if (tmm.Feed == GlobalConstants.INITIAL_INT_DATA_VALUE)
            {
                tmm.Feed = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_INT;
            }
            if (tmm.FeedRadial == GlobalConstants.INITIAL_INT_DATA_VALUE)
            {
                tmm.FeedRadial = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_INT;
            }
            if (tmm.Final == GlobalConstants.INITIAL_DOUBLE_DATA_VALUE)
            {
                tmm.Final = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_DOUBLE;
            }
            if (tmm.Modality == GlobalConstants.INITIAL_INT_DATA_VALUE)
            {
                tmm.Modality = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_INT;
            }
            if (tmm.Outside == GlobalConstants.INITIAL_DOUBLE_DATA_VALUE)
            {
                tmm.Outside = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_DOUBLE;
            }
            if (tmm.Radial == GlobalConstants.INITIAL_INT_DATA_VALUE)
            {
                tmm.Radial = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_INT;
            }
            if (tmm.Z == GlobalConstants.INITIAL_INT_DATA_VALUE)
            {
                tmm.Z = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_INT;
            }
            if (tmm.Beta == GlobalConstants.INITIAL_DOUBLE_DATA_VALUE)
            {
                tmm.Beta = GlobalConstants.INITIAL_PARAMETER_PROPERTY_VALUE_DOUBLE;
            }
        }
    }
}
