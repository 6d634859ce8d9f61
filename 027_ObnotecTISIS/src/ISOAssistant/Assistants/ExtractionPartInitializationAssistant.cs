/*
 * Sets up the part-extraction initialization assistant. It fills the choice lists of "Ejection
 * type" and "Keep open collet type", applies the generic defaults, and then shows or hides the
 * "Armature program" parameters according to "Extraction part". Every SetParameter and
 * RemoveParameter call re-runs that visibility pass after the base call, so changing Extraction
 * part reveals or hides the armature entries straight away. Both list builders are virtual and do
 * nothing when their parameter is absent.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.Localization;
using WindowsHelper;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class ExtractionPartInitializationAssistant: ISOAssistantBase
    {
        public ExtractionPartInitializationAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The lists are filled before the generic defaults and the visibility pass. Because
            // both builders are virtual, a derived class's overrides run from here, before the
            // derived constructor's own body.
            SetEjectionType();
            this.SetKeepOpenColletTypeParameter();
            base.SetGenericParameterDefaultValue(_Function, _ProgramEditor);
            // Visibility is computed last so that it reads Extraction part's value after the
            // defaults are set.
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var _ParamResult = base.SetParameter(_Parameter, _Value);
            this.DisplayParameters();
            return _ParamResult;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var _ParamResult = base.RemoveParameter(_Parameter);
            this.DisplayParameters();
            return _ParamResult;
        }

        protected virtual void SetKeepOpenColletTypeParameter()
        {
            AssistantParameter _KeepOpenColletType = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Keep open collet type");
            if (_KeepOpenColletType != null)
            {
                _KeepOpenColletType.ParameterPossibleValues = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_KEEP_OPEN_COLLET_RELEASE_CAUTIOUSLY, ValueValue = "1"},
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_KEEP_OPEN_COLLET_NOT_RELEASE, ValueValue = "2"}
                };
            }
        }

        protected virtual void SetEjectionType()
        {
            AssistantParameter _EjectionType = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Ejection type");
            if (_EjectionType != null)
            {
                // Unlike the collet list, this one has three captioned choices. "None" carries
                // value "0" but is listed last, after "1" for back and "2" for pull-down.
                _EjectionType.ParameterPossibleValues = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_EJECTTYPE_BACK, ValueValue = "1"},
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_EJECTTYPE_PULLDOWN, ValueValue = "2"},
                    new AssistantParameterValue{ValueCaption = Obnotec.ISIS.Localization.Assistants.STRINGS_ASSISTANT_PARAM_EJECTTYPE_NONE, ValueValue = "0"}
                };
            }
        }

        /// <summary>
        /// Several parameters may share the caption "Armature program", so all of them are looped
        /// over. The first one is made visible while "Extraction part" is true, and the
        /// method returns at that point. Any armature entries after it keep their current
        /// visibility.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter _ExtractionPart = this.AssistantParameters.FirstOrDefault(param => param.ParameterCaption == "Extraction part");
            // The Where query runs lazily as the loop walks it, and if no parameter has this
            // caption the loop does nothing.
            var _LstArmProgram = this.AssistantParameters.Where(param => param.ParameterCaption == "Armature program");

            foreach (var _ArmProgram in _LstArmProgram)
            {
                if (_ExtractionPart != null)
                {
                    // ParameterCurrentValue is read as bool?. A null or
                    // non-bool value counts as not true, so the parameter is hidden.
                    if ((_ExtractionPart.ParameterCurrentValue as bool?) == true)
                    {
                        _ArmProgram.ParameterIsVisible = true;
                        return;
                    }
                }
                // This is reached when Extraction part is missing or not true, and in that case
                // every Armature program entry is hidden. For example, with a false value and two
                // entries, both end up invisible.
                _ArmProgram.ParameterIsVisible = false;
            }
        }
    }
}
