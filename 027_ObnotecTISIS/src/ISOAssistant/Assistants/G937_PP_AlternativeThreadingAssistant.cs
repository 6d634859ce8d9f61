/*
 * Drives the parameter panel for the G937_PP post-processing cycle. The constructor fills the
 * choice lists of the penetration-mode and synchro-override parameters, each led by an entry with
 * empty IDs, then shows the mandatory parameters and computes the TE2 flag. SetParameter and
 * RemoveParameter defer to the base class and then rerun DisplayParameters, so TE2 is recomputed
 * after every edit. TE2 is forced to false only when penetration mode is assigned and its value
 * equals the ID used for the implicit entry. In every other case it follows its own value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;


namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant G937_PP
    /// 
    /// Type: Post Processing Cycle
    /// AlternativeThreading
    /// 
    /// </summary>
    public class G937_PP_AlternativeThreadingAssistant : ISOAssistantBase
    {
        public G937_PP_AlternativeThreadingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Both choice lists are set before the display calls, which read the arguments
            // afterwards.
            SetPenetrationMode();
            SetSynchroOverride();
            DisplayMandatoryParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is passed back unchanged, and the refresh runs either way.
            bool returnValue = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return returnValue;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool returnValue = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return returnValue;
        }



        #region Parameters Methods
        protected void SetPenetrationMode()
        {
            // Only the first matching argument receives the list. Without one, the method does
            // nothing.
            AssistantParameter PenetrationMode_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String20); // NumString20; PE

            if (PenetrationMode_Parameter != null)
            {
                AssistantParameter parameter = PenetrationMode_Parameter;

                // Set list
                List<AssistantParameterValue> lstApv = new List<AssistantParameterValue>();
                AssistantParameterValue SET_Value = new AssistantParameterValue();
                SET_Value.AdditionalInformationID = "";
                SET_Value.TranslationID = "";
                lstApv.Add(SET_Value);

                // Four named choices follow the entry with empty IDs, in the order explicit,
                // implicit, primary axis, secondary axis, and PossibleValues keeps that order.
                AssistantParameterValue Explicit_Value = new AssistantParameterValue();
                Explicit_Value.AdditionalInformationID = TisisCulture.String291; // NumString291, Penetration mode
                Explicit_Value.TranslationID =  TisisCulture.String861; // NumString861
                lstApv.Add(Explicit_Value);

                AssistantParameterValue Implicit_Value = new AssistantParameterValue();
                Implicit_Value.AdditionalInformationID = TisisCulture.String292; // NumString292, Fix penetration mode
                Implicit_Value.TranslationID = TisisCulture.String865; // NumString865, IMPL
                lstApv.Add(Implicit_Value);

                AssistantParameterValue PrimaryAxis_Value = new AssistantParameterValue();
                PrimaryAxis_Value.AdditionalInformationID = TisisCulture.String293; // NumString293, Fix penetration mode
                PrimaryAxis_Value.TranslationID = TisisCulture.String868; // NumString868, PRIM
                lstApv.Add(PrimaryAxis_Value);

                AssistantParameterValue SecondaryAxis_Value = new AssistantParameterValue();
                SecondaryAxis_Value.AdditionalInformationID = TisisCulture.String294; // NumString294, Fix penetration mode
                SecondaryAxis_Value.TranslationID = TisisCulture.String866; // NumString866, SECO
                lstApv.Add(SecondaryAxis_Value);

                parameter.PossibleValues = lstApv;
            }
        }

        protected void SetSynchroOverride()
        {
            // Same pattern as penetration mode: the first matching argument, if any, gets a list
            // of an entry with empty IDs plus two named choices.
            AssistantParameter SynchroOverride_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String21); // NumString21; SO

            if (SynchroOverride_Parameter != null)
            {
                AssistantParameter parameter = SynchroOverride_Parameter;

                // Set list
                List<AssistantParameterValue> lstApv = new List<AssistantParameterValue>();
                AssistantParameterValue SET_Value = new AssistantParameterValue();
                SET_Value.AdditionalInformationID = "";
                SET_Value.TranslationID = "";
                lstApv.Add(SET_Value);

                AssistantParameterValue Maintain_Value = new AssistantParameterValue();
                Maintain_Value.AdditionalInformationID = TisisCulture.String295; // NumString295, xtern setup
                Maintain_Value.TranslationID = TisisCulture.String861; // NumString861, MAIN
                lstApv.Add(Maintain_Value);

                AssistantParameterValue Alternative_Value = new AssistantParameterValue();
                Alternative_Value.AdditionalInformationID = TisisCulture.String296;  // NumString296, xtern setup
                Alternative_Value.TranslationID = TisisCulture.String858; // NumString858
                lstApv.Add(Alternative_Value);

                parameter.PossibleValues = lstApv;
            }
        }
        #endregion


        #region Display methods
        protected void DisplayParameters()
        {
            AssistantParameter PenetrationMode_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String20); // NumString20; PE
            AssistantParameter TE2_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String22); // NumString22; TE2

            // if the PenetrationMode_Parameter Is there and is set on IMPL, hide TE2_Parameter
            if (PenetrationMode_Parameter != null)
            {
                // Here the value is compared as a string, not as a number, against the same ID set
                // as TranslationID on the Implicit_Value entry. A value equal to it forces TE2 to
                // false and skips TE2's own value.
                if (IsAssignedObject(PenetrationMode_Parameter))
                {
                    if (Convert.ToString(PenetrationMode_Parameter.Value) == TisisCulture.String865) // NumString865, IMPL
                    {
                        IfAssignedParameterSetValue(TE2_Parameter, false);
                        return;
                    }
                    // Any other assigned mode leaves TE2 to follow its own value.
                    DisplayArgumentOnlyIfPresent(TE2_Parameter);
                    return;
                }
            }
            // The same fallback applies when penetration mode is absent or unassigned.
            DisplayArgumentOnlyIfPresent(TE2_Parameter);

        }


        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (IsAssignedObject(Argument))
                {
                    // Convert.ToInt64 runs only on assigned arguments, and a nonzero result gives
                    // true, so 1 gives true and 0 gives false.
                    IfAssignedParameterSetValue(Argument, (Convert.ToInt64(Argument.Value) != 0) ? true : false);
                    return;
                }
            }
            // A null or unassigned argument gets false.
            IfAssignedParameterSetValue(Argument, false);

        }
        #endregion
    }
}
