/*
 * Configures a milling assistant for lobed parts through the shared ISOAssistantBase parameter
 * model. The constructor runs phase, parameter and validator setup, then computes which parameters
 * are shown. Each later SetParameter or RemoveParameter call goes to the base class first and then
 * recomputes that visibility, so the display follows the latest stored values. SetHexaLobeNumber
 * and SetMachiningMode fill the choice lists of two parameters, each found by its code in
 * Parameters. DisplayParameters shows or hides dependent parameters according to the value held by
 * another parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Validator;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Definitions;
using SolroTro.ServiceInterface.Definition;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class HexaLobeMillingFunctionAssistant : ISOAssistantBase
    {
        #region Constructor / Destructor

        /// <summary>
        /// The base constructor runs first with all four arguments, and only then do the setup
        /// steps below execute, in a fixed order.
        /// </summary>
        public HexaLobeMillingFunctionAssistant( IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base( _Function, _ProgramEditor,_Unit, _FeedMode)
        {
            // DisplayParameters runs last, so visibility is computed over Parameters as the three
            // define steps left it; it only touches parameters that already hold a value.
            DefinePhases();
            DefineParameters();
            DefineValidators(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion Constructor / Destructor

        #region Set / Remove parameter

        /// <summary>
        /// Set the parameter value
        /// </summary>
        /// <param name="_Parameter"></param>
        /// <param name="_Value"></param>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is kept and returned unchanged. Visibility is recomputed whether or
            // not the base accepted the value, because the rules in DisplayParameters depend on
            // the stored values of other parameters.
            bool b = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return b;
        }

        /// <summary>
        /// Remove the parameter value
        /// </summary>
        /// <param name="_Parameter"></param>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // This follows the same pattern as SetParameter: removing a value can change which
            // dependent parameters are shown. Visibility is therefore recomputed after the base
            // call, and the base result is passed through.
            bool b = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return b;
        }

        #endregion Set / Remove parameter

        #region Internal

        /// <summary>
        /// Set the values of the Hexa lobe number parameter
        /// </summary>
        protected void SetHexaLobeNumber()
        {
            // Takes the first parameter whose code matches the lobe-number code; if none exists,
            // the method does nothing and no parameter changes.
            AssistantParameter Number = Parameters.FirstOrDefault(p => p.Info.Code.Equals(PartsConceptionWording.ParameterCode_LobeFunction_HexaLobeNumber));

            if(Number != null)
            {
                AssistantParameter p = Number;

                // The list starts with a default-constructed entry that stands for no choice, then
                // six lobe entries and ten further entries, 17 in all, stored in Values in exactly
                // this order.
                List<AssistantParameterValue> x = new List<AssistantParameterValue>();
                //None
                x.Add(new AssistantParameterValue());

                //Lobe number
                AssistantParameterValue v = new AssistantParameterValue();
                // For these entries the value code doubles as the display text, so the user sees
                // the code itself rather than a separate wording.
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe1;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe1;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe2;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe2;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe3;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe3;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe4;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe4;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe5;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe5;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe6;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_HexaLobe6;
                x.Add(v);

                //Constant values

                v = new AssistantParameterValue();
                // These ten entries follow the same pattern as the lobe entries, with code and
                // display text identical.
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerStroke;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerStroke;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerCycle;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerCycle;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_StartAngleNodulateRelativeToTheZero;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_StartAngleNodulateRelativeToTheZero;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_Uneven;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_Uneven;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_OffsetCorrection;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_OffsetCorrection;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_OffsetRadialCorrection;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_OffsetRadialCorrection;
                x.Add(v);


                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_OffsetAxialCorrection;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_OffsetAxialCorrection;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_MaterialRemovingFactor;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_MaterialRemovingFactor;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_IndexRollingSpeedFactor;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_IndexRollingSpeedFactor;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_SynchroRollingSpindle1;
                v.DisplayText = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_SynchroRollingSpindle1;
                x.Add(v);

                // The whole list replaces Values in one assignment, so calling this method again
                // rebuilds the same 17 entries rather than appending to earlier ones.
                p.Values = x;
            }
        }

        /// <summary>
        /// Set the values of the Machining mode parameter
        /// </summary>
        protected void SetMachiningMode()
        {
            // Looks up the parameter by the section-rounding corrector code; if no parameter
            // carries that code, nothing changes.
            AssistantParameter Number = Parameters.FirstOrDefault(p => p.Info.Code.Equals(PartsConceptionWording.ParameterCode_LobeFunction_CorrecteurHexaLoboYUsinageArrondiSection));

            if (Number != null)
            {
                AssistantParameter p = Number;

                List<AssistantParameterValue> x = new List<AssistantParameterValue>();
                //None
                x.Add(new AssistantParameterValue());

                AssistantParameterValue v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_Tangential_V;
                // Unlike the lobe list, each entry here stores a code as Value and a separate
                // wording as DisplayText, so the stored value and the shown text differ.
                v.DisplayText = PartsConceptionWording.ParameterValueWording_HexaLobeMillingFunction_Tangential;
                x.Add(v);

                v = new AssistantParameterValue();
                v.Value = PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_Radial_V;
                v.DisplayText = PartsConceptionWording.ParameterValueWording_HexaLobeMillingFunction_Radial;
                x.Add(v);


                // Three entries result: the empty one, tangential and radial, and any previous
                // Values list is replaced, not merged.
                p.Values = x;
            }
        }

        /// <summary>
        /// Display parameters according to previously selection
        /// </summary>
        protected void DisplayParameters()
        {
            // Finds the first parameter holding a value whose data, as a string, equals the
            // machining-mode section-rounding code. Because the HasValue test comes first, an
            // unset parameter never has its data read and can never act as this controlling
            // parameter.
            AssistantParameter param = Parameters.FirstOrDefault(p => p.Value.HasValue == true && p.Value.ValueInfo.Data.ToString().Equals(PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_MachiningModeSectionRounding));
            // Only parameters that hold a value are visited; parameters without one keep whatever
            // IsDisplayed they already had.
            foreach (AssistantParameter p in Parameters.Where(p => p.Value.HasValue == true))
            {
                // When a controlling parameter was found, four dependent codes take their
                // visibility from its data string, and every other visited parameter is left as it
                // is.
                if (param != null)
                {
                    if (p.Info.Code.Equals(PartsConceptionWording.ParameterCode_LobeFunction_CorrecteurHexaLoboYUsinageArrondiSection) == true)
                    {
                        // The corrector parameter and the two stock-on-outside parameters below
                        // are shown only when the controlling data string also equals the
                        // section-rounding code; continue moves on to the next parameter once a
                        // code has matched.
                        p.IsDisplayed = param.Value.ValueInfo.Data.ToString().Equals(PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_SectionRounding);
                        continue;
                    }

                    else if (p.Info.Code.Equals(PartsConceptionWording.ParameterCode_LobeFunction_StockOnTheOutsideSidesForWorkingWithTwoRadialStrokes) == true)
                    {
                        p.IsDisplayed = param.Value.ValueInfo.Data.ToString().Equals(PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_SectionRounding);
                        continue;
                    }

                    else if (p.Info.Code.Equals(PartsConceptionWording.ParameterCode_LobeFunction_StockOnTheOutsideEndsForWorkingWithTwoRadialStrokes) == true)
                    {
                        p.IsDisplayed = param.Value.ValueInfo.Data.ToString().Equals(PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_SectionRounding);
                        continue;
                    }

                    else if (p.Info.Code.Equals(PartsConceptionWording.ParameterCode_LobeFunction_IndexAllowanceForTangentialWorkingWithRadialStrokes) == true)
                    {
                        // The index-allowance parameter depends on the radial code instead, so it
                        // is shown only when the controlling data string equals that code.
                        p.IsDisplayed = param.Value.ValueInfo.Data.ToString().Equals(PartsConceptionWording.ParameterValueCode_HexaLobeMillingFunction_Radial);
                        continue;
                    }
                }
                else
                {
                    // Without a controlling parameter, every parameter that holds a value is
                    // shown, which reverses any hiding done on an earlier pass.
                    p.IsDisplayed = true;
                }
            }
        }

        #endregion Internal
    }
}
