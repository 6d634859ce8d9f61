/*
 * Specializes the variable-initialization assistant: after the base constructor runs, the
 * constructor fills multielement and module-zeroing data and pairs logical axes, and three
 * overrides load option lists into the guide bush, bar loader and extractor type parameters when
 * those exist.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO20_10
{
    public class VariableInitializationElementAssistantEvoDECO20_10 : VariableInitializationElementAssistant
    {
        public VariableInitializationElementAssistantEvoDECO20_10(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) :
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // These four calls run only after the base constructor has finished, in this order.
            FillHasMultielements();
            FillMultielementsFirstIndex();
            FillModuleZeroing();
            PairLogicalAxes(_Function, _ProgramEditor);
        }

        protected override void SetGuideBushTypeParameter()
        {
            var GuideBushTypeParameter = _Parameters.FirstOrDefault(p => Helpers.Parameters.IsGuideBushTypeParameter(p));
            // With no matching parameter the method changes nothing; with several, only the first
            // match gets values.
            if (GuideBushTypeParameter == null)
                return;

            List<AssistantParameterValue> guideBushTypesList = GetGuideBushTypes();
            GuideBushTypeParameter.SetValues(guideBushTypesList);
        }

        protected override void SetBarLoaderTypeParameter()
        {
            var LBTypeParameter = _Parameters.FirstOrDefault(p => Helpers.Parameters.IsLBTypeParameter(p));
            // A missing bar loader type parameter is skipped silently.
            if (LBTypeParameter == null)
                return;

            var LBTypes = GetBarLoaderTypes();
            LBTypeParameter.SetValues(LBTypes);
        }

        protected override void SetExtratorType()
        {
            var ExtratorTypeParameter = _Parameters.FirstOrDefault(p => Helpers.Parameters.IsExtratorTypeParameter(p));
            // Same pattern: no parameter means no values are loaded.
            if (ExtratorTypeParameter == null)
                return;

            var ExtratorTypes = GetExtratorTypes();
            ExtratorTypeParameter.SetValues(ExtratorTypes);
        }
    }
}
