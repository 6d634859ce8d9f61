/*
 * Drives the parameter panel for the G923_PP post-processing cycle. On construction it fills the
 * ejector-state parameter's PossibleValues with an entry that has empty IDs and two named choices,
 * then shows the mandatory parameters and computes the TE flag. SetParameter and RemoveParameter
 * both defer to the base class and then rerun DisplayParameters, so TE is recomputed after every
 * edit. When the ejector state is assigned, it decides TE. Otherwise TE follows its own value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;


namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant G923_PP
    /// 
    /// Type: Post Processing Cycle
    /// BasicExtractorManagement
    /// 
    /// </summary>
    public class G923_PP_BasicExtractorManagementAssistant : ISOAssistantBase
    {
        public G923_PP_BasicExtractorManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The choice list is filled before the display calls run, so they find it already in
            // place.
            SetEjectorState();
            DisplayMandatoryParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is returned unchanged, and the display refresh runs whether that
            // result is true or false.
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
        protected void SetEjectorState()
        {
            // Only the first argument whose ISOParameter matches gets the list. If no argument
            // matches, nothing changes.
            AssistantParameter EjectorState_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String17);
            if (EjectorState_Parameter != null)
            {
                AssistantParameter parameter = EjectorState_Parameter;

                // Set list
                List<AssistantParameterValue> lstApv = new List<AssistantParameterValue>();
                // This entry, with empty IDs, goes first, ahead of the two named choices.
                AssistantParameterValue SET_Value = new AssistantParameterValue();
                SET_Value.AdditionalInformationID = "";
                SET_Value.TranslationID = "";
                lstApv.Add(SET_Value);


                AssistantParameterValue EXT_Value = new AssistantParameterValue();
                EXT_Value.AdditionalInformationID = TisisCulture.String275; // NumString275, Fix fragment ejector
                EXT_Value.TranslationID = TisisCulture.String861; // NumString861, EXT
                lstApv.Add(EXT_Value);

                AssistantParameterValue RET_Value = new AssistantParameterValue();
                RET_Value.AdditionalInformationID = TisisCulture.String278; // NumString278, Fix fragment ejector
                RET_Value.TranslationID = TisisCulture.String858; // NumString858,  RET
                lstApv.Add(RET_Value);

                parameter.PossibleValues = lstApv;
            }
        }
        #endregion

        #region Display methods
        protected void DisplayParameters()
        {
            AssistantParameter EjectorState_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String17); // NumString17; ETAT = IF 
            AssistantParameter TE_Parameter = Arguments.FirstOrDefault(p => p.ISOParameter == TisisCulture.String154); // TE

            // if the EjectorState_Parameter Is there and is not set on EXT, hide parametr TE and set TE_Parameter = false
            if (EjectorState_Parameter != null)
            {
                // An assigned ejector state decides TE by itself. Both values go through
                // Convert.ToInt64, and TE gets true only when they are equal. The method then
                // returns without reading TE's own value.
                if (IsAssignedObject(EjectorState_Parameter))
                {
                    IfAssignedParameterSetValue(TE_Parameter, (Convert.ToInt64(EjectorState_Parameter.Value) == Convert.ToInt64(TisisCulture.String275)) ? true : false); // NumString275, Fix fragment ejector
                    return;
                }
            }
            // Reached when the ejector state is missing or unassigned.
            DisplayArgumentOnlyIfPresent(TE_Parameter);

        }

        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (IsAssignedObject(Argument))
                {
                    // The assigned value is read as a number, so 3 gives true and 0 gives false.
                    IfAssignedParameterSetValue(Argument, (Convert.ToInt64(Argument.Value) != 0) ? true : false);
                    return;
                }
            }
            // A missing or unassigned argument gets false.
            IfAssignedParameterSetValue(Argument, false);
        }
        #endregion
    }
}
