/*
 * Supplies the choice lists for three machine parameters of this assistant: guide bush type, bar
 * loader type and extractor type. The part picker type is left to the base class. Each override
 * looks up its parameter by variable code in GetAssistantParameters(). It then builds a fresh list
 * of description/code pairs and assigns it to that parameter's ValuesList. If the parameter is
 * absent, the method does nothing. The constructor runs these methods after the base constructor
 * has returned, so they act on whatever parameters exist by then.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO16_10
{
    using ISOTextEditor;
    using System.Collections.Generic;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using System.Linq;

    public class VariableInitializationElementAssistantEvoDECO16_10 : VariableInitializationElementAssistant
    {
        public VariableInitializationElementAssistantEvoDECO16_10(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            :base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // A call through "this." runs the overrides declared below.
            this.SetGuideBushTypeParameter();
            this.SetBarLoaderTypeParameter();
            this.SetExtratorType();
            // The "base." prefix calls the base implementation directly and passes it the
            // constructor's own function and editor arguments.
            base.SetPartPickerType(_Function, _ProgramEditor);
        }

        protected override void SetGuideBushTypeParameter()
        {
            // FirstOrDefault yields null when no parameter carries code c268, which the null check
            // below turns into a no-op. If two parameters share the code, only the first one gets
            // the list. Every parameter reached by the lambda must have a non-null CodeVariable,
            // or the lookup throws.
            AssistantParameter _parameter = this.GetAssistantParameters().FirstOrDefault(p => p.CodeVariable.Code == VariableCodes.c268_GuideBushType);
            if(_parameter != null)
            {
                // A new list is built and assigned as a whole, so any values held earlier by
                // ValuesList are replaced rather than extended.
                List<AssistantParameterValue>  _values= new List<AssistantParameterValue>();

                AssistantParameterValue _value = new AssistantParameterValue();
                // The description comes from the localized Strings resource and is the text shown
                // to the user. ValueExpression is the fixed code, so translations never change the
                // stored code.
                _value.ValueDescription = Strings.c268GuideBushTypeC_LocalizedValue;
                _value.ValueExpression = "C";
                _values.Add(_value);

                // A new instance is created before each Add. Reusing the previous object would
                // make every list entry point to the same last-written description and code.
                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.c268GuideBushTypeB_LocalizedValue;
                _value.ValueExpression = "B";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.c268GuideBushTypeH_LocalizedValue;
                _value.ValueExpression = "H";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.c268GuideBushTypeG_LocalizedValue;
                _value.ValueExpression = "G";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.c268GuideBushTypeBG_LocalizedValue;
                _value.ValueExpression = "BG";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.c268GuideBushTypeCG_LocalizedValue;
                _value.ValueExpression = "CG";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.c268GuideBushTypeNone_LocalizedValue;
                // An empty code writes no guide bush code.
                _value.ValueExpression = "";
                _values.Add(_value);

                _parameter.ValuesList = _values;
            }
        }

        protected override void SetBarLoaderTypeParameter()
        {
            // Same lookup pattern as the guide bush method, keyed on c922. A missing parameter
            // leaves the bar loader choices untouched.
            AssistantParameter _parameter = this.GetAssistantParameters().FirstOrDefault(p => p.CodeVariable.Code == VariableCodes.c922_BarLoaderType);
            if (_parameter != null)
            {
                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                AssistantParameterValue _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.RF12SimpleType_LocalizedValue;
                // Codes are scoped to their own parameter's list. "B" here is unrelated to the "B"
                // in the guide bush and extractor lists.
                _value.ValueExpression = "B";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.RF12ArabicType_LocalizedValue;
                _value.ValueExpression = "BA";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.RF12MasterTapSystemType_LocalizedValue;
                _value.ValueExpression = "BMTS";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.RF12Simple2FeedersType_LocalizedValue;
                _value.ValueExpression = "BM";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.RF12OtherType_LocalizedValue;
                _value.ValueExpression = "BF";
                _values.Add(_value);

                // Five bar loader choices replace the parameter's previous list.
                _parameter.ValuesList = _values;
            }
        }

        protected override void SetExtratorType()
        {
            // Same lookup pattern, keyed on c475. It is skipped when the parameter is not present.
            AssistantParameter _parameter = this.GetAssistantParameters().FirstOrDefault(p => p.CodeVariable.Code == VariableCodes.c475_ExtratorType);
            if (_parameter != null)
            {
                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                // Unlike the other two lists, the extractor list starts with an entry that has
                // neither description text nor code.
                AssistantParameterValue _value = new AssistantParameterValue();
                _value.ValueDescription = "";
                _value.ValueExpression = "";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                // Each description is paired with the code given on the line after it, in the
                // order the entries are added here.
                _value.ValueDescription = Strings.zeroValue_LocalizedValue;
                _value.ValueExpression = "E";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.Value1_LocalizedValue;
                _value.ValueExpression = "EO";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.Value2_LocalizedValue;
                _value.ValueExpression = "EA";
                _values.Add(_value);

                _value = new AssistantParameterValue();
                _value.ValueDescription = Strings.Value3_LocalizedValue;
                _value.ValueExpression = "B";
                _values.Add(_value);

                // The finished five-entry list, with the blank entry first, replaces the extractor
                // parameter's values.
                _parameter.ValuesList = _values;
            }
        }
    }
}
