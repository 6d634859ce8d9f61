/*
 * Builds and refreshes a G945 assistant whose parameters are read from a program block and shown
 * or hidden in the editor. The constructor prepares parameter values, fills them from the block
 * line, then computes visibility. Every later SetParameter or RemoveParameter call recomputes
 * visibility the same way. SetCleaningType and SetActionForCleaning each replace the value list of
 * one parameter found by its code. Visibility comes from whether the ISFORCOMBINEDCLEANING
 * resource value is non-zero.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G945_EvoDECO_CleaningBackSpindleManagementAssistant : ISOAssistantBase
    {
        /// <summary>
        /// DisplayParameters runs last so that visibility reflects the parameters after the block
        /// line has been applied.
        /// </summary>
        public G945_EvoDECO_CleaningBackSpindleManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, DNCLib.EnumUnit _Unit, EnumFeedMode _FeedMode) :
        base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitializeAvailableValueForParameters();
            InitializeValueFromBlockForParameters();
            SetParametersFromBlockLine(_Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// Visibility is recomputed after every change, and the base result is returned as it is.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool Result = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return Result;
        }

        /// <summary>
        /// As in SetParameter, visibility is refreshed after removal and the base result is passed
        /// through.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool Result = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return Result;
        }

        /// <summary>
        /// Looks up the first parameter whose code is TISIS_FUNCTIONCODE_TYPE, and changes nothing
        /// if there is none. Otherwise its values are replaced by three code/value pairs in this
        /// order: NONE_TYPE with G43, BACK_CLEANING_TYPE with G44, and FRONT_CLEANING_TYPE with
        /// FRONT_G43.
        /// </summary>
        protected void SetCleaningType()
        {
            var FocalParameter = _Parameters.FirstOrDefault((p) => p.Code == TISIS_FUNCTIONCODE_TYPE);
            if (FocalParameter != null)
            {
                var FocalParameterValueList = new List<AssistantParameterValue>();
                var AParameterValue = new AssistantParameterValue();
                AParameterValue.Code = NONE_TYPE;
                AParameterValue.Value = G43;
                FocalParameterValueList.Add(AParameterValue);
                var AParameterValue0 = new AssistantParameterValue();
                AParameterValue0.Code = BACK_CLEANING_TYPE;
                AParameterValue0.Value = G44;
                FocalParameterValueList.Add(AParameterValue0);
                var AParameterValue1 = new AssistantParameterValue();
                AParameterValue1.Code = FRONT_CLEANING_TYPE;
                AParameterValue1.Value = FRONT_G43;
                FocalParameterValueList.Add(AParameterValue1);

                FocalParameter.SetValues(FocalParameterValueList);
            }

        }

        /// <summary>
        /// Uses the same pattern for the TISIS_FUNCTIONCODE_ACTION parameter, with the pairs
        /// G94_G40_ACTION/ADDT, G43_ACTION/G43 and G44_ACTION/G44. DisplayParameters compares the
        /// action value against the same G44 value.
        /// </summary>
        protected void SetActionForCleaning()
        {
            var FocalParameter = _Parameters.FirstOrDefault((p) => p.Code == TISIS_FUNCTIONCODE_ACTION);
            if (FocalParameter != null)
            {
                var FocalParameterValueList = new List<AssistantParameterValue>();
                var AParameterValue = new AssistantParameterValue();
                AParameterValue.Code = G94_G40_ACTION;
                AParameterValue.Value = ADDT;
                FocalParameterValueList.Add(AParameterValue);
                var AParameterValue0 = new AssistantParameterValue();
                AParameterValue0.Code = G43_ACTION;
                AParameterValue0.Value = G43;
                FocalParameterValueList.Add(AParameterValue0);
                var AParameterValue1 = new AssistantParameterValue();
                AParameterValue1.Code = G44_ACTION;
                AParameterValue1.Value = G44;
                FocalParameterValueList.Add(AParameterValue1);

                FocalParameter.SetValues(FocalParameterValueList);
            }
        }

        /// <summary>
        /// Each parameter is the first match by its code, and any missing one is skipped. In every
        /// branch the flag assigned is the same test on ISFORCOMBINEDCLEANING. Whether a parameter
        /// is present changes which statement sets the flag, not the result.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter ParameterTISIS_FUNCTIONCODE_TYPE = _Parameters.FirstOrDefault((p) => p.Code == TISIS_FUNCTIONCODE_TYPE);
            AssistantParameter SpindleArgument = _Parameters.FirstOrDefault((p) => p.Code == TISIS_FUNCTIONCODE_ACTION);
            AssistantParameter MoveArgument = _Parameters.FirstOrDefault((p) => p.Code == MOVE_ARGUMENT);

            if (ParameterTISIS_FUNCTIONCODE_TYPE != null)
                ParameterTISIS_FUNCTIONCODE_TYPE.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;
            if (SpindleArgument != null && SpindleArgument.IsPresent == true)
            {
                SpindleArgument.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;
            }
            else if (SpindleArgument != null)
                SpindleArgument.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;

            DisplayArgumentOnlyIfPresent(MoveArgument);

            // The move argument is set a second time only when the type parameter is present and
            // the action's value, as a string, equals G44.
            if (ParameterTISIS_FUNCTIONCODE_TYPE != null)
                if (ParameterTISIS_FUNCTIONCODE_TYPE.IsPresent == true)
                {
                    if (SpindleArgument != null)
                        SpindleArgument.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;
                    if (SpindleArgument != null && SpindleArgument.Value != null && SpindleArgument.Value.ToString() == G44 && MoveArgument != null)
                    {
                        MoveArgument.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;
                    }
                }

        }
        /// <summary>
        /// A null argument is left alone. A present argument and an absent one both take their
        /// visibility from the same resource test; the present case returns early.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
                if (Argument.IsPresent == true)
                {
                    Argument.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;
                    return;
                }
            if (Argument != null)
                Argument.IsVisible = Common.Properties.Resources.ISFORCOMBINEDCLEANING != 0;
        }

        //---------------Fin de la classe----------------  
    }
}
