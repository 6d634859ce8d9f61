/*
 * Sets up an ISO-program assistant for one function: it gives three of its numbered parameters
 * (942, 943, 944) fixed lists of localized choices, then decides which parameters are shown. The
 * constructor fills those choice lists, passes control to EndSetAssistant, and then works out
 * visibility. Each later SetParameter or RemoveParameter call works out visibility again, so the
 * panel follows the user's edits. Parameters are found by their Number in AssistantParameters, and
 * a list builder whose number is absent changes nothing. Visibility depends on the current choice
 * in parameter 942: one choice hides the dependent parameters, and any other choice shows each one
 * only once it is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using ISOTextEditor;

using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Errors;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G955_TendrilPolygoningAndGearHobbingAssistant : ISOAssistantBase
    {
        public G955_TendrilPolygoningAndGearHobbingAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The choice lists are attached before EndSetAssistant runs, so they already exist
            // during that call. DisplayParameters comes last, so visibility is worked out from the
            // state EndSetAssistant leaves.
            SetActiveModeType();
            SetMaterialOrderRotation();
            SetToolRotationType();
            EndSetAssistant(_Function, _ProgramEditor);
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // Visibility is worked out again even when the base call returns false, and the base
            // result is passed back unchanged.
            bool b = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return b;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Removing a value can hide a parameter, because DisplayArgumentOnlyIfPresent hides
            // any parameter that is not set.
            bool b = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return b;
        }

        protected void SetActiveModeType()
        {
            // FirstOrDefault takes the first parameter with Number 942 and yields null when there
            // is none; in that case no list is attached.
            AssistantParameter pIssu = AssistantParameters.FirstOrDefault(x => x.Number == 942);
            if (pIssu != null)
            {
                List<AssistantParameterValue> l = new List<AssistantParameterValue>();

                AssistantParameterValue vValue = new AssistantParameterValue();
                vValue.Value = Obnotec.TISIS.ISOAssistant.Assistants.Localization.Localization.Get(69256);
                // DisplayParameters compares 942's DisplayString against this label text to decide
                // whether to hide the dependent parameters.
                vValue.Label = Obnotec.TISIS.ISOAssistant.Assistants.Localization.Localization.Get(68746);
                l.Add(vValue);

                vValue = new AssistantParameterValue();
                vValue.Value = Obnotec.TISIS.ISOAssistant.Assistants.Localization.Localization.Get(69303);
                vValue.Label = Obnotec.TISIS.ISOAssistant.Assistants.Localization.Localization.Get(68743);
                l.Add(vValue);

                pIssu.Values = l;
            }
        }

        protected void SetMaterialOrderRotation()
        {

            // Four value/label pairs are built in order for parameter 943; as with 942, a missing
            // parameter leaves everything unchanged.
            AssistantParameter pIssu = AssistantParameters.FirstOrDefault(x => x.Number == 943);
            if (pIssu != null)
            {
                List<AssistantParameterValue> l = new List<AssistantParameterValue>();

                AssistantParameterValue vValue = new AssistantParameterValue();
                vValue.Value = Localization.Localization.Get(71485);
                vValue.Label = Localization.Localization.Get(71494);
                l.Add(vValue);

                vValue = new AssistantParameterValue();
                vValue.Value = Localization.Localization.Get(71501);
                vValue.Label = Localization.Localization.Get(71510);
                l.Add(vValue);

                vValue = new AssistantParameterValue();
                vValue.Value = Localization.Localization.Get(71517);
                vValue.Label = Localization.Localization.Get(71526);
                l.Add(vValue);

                vValue = new AssistantParameterValue();
                vValue.Value = Localization.Localization.Get(71533);
                vValue.Label = Localization.Localization.Get(71542);
                l.Add(vValue);
                pIssu.Values = l;
            }
        }

        protected void SetToolRotationType()
        {
            AssistantParameter pIssu = AssistantParameters.FirstOrDefault(x => x.Number == 944);
            if (pIssu != null)
            {
                List<AssistantParameterValue> l = new List<AssistantParameterValue>();

                // The list starts with an entry whose Value and Label are both empty, followed by
                // two localized choices, making three entries in all.
                AssistantParameterValue vValue = new AssistantParameterValue();
                vValue.Value = "";
                vValue.Label = "";
                l.Add(vValue);

                vValue = new AssistantParameterValue();
                vValue.Value = Localization.Localization.Get(71549);
                vValue.Label = Localization.Localization.Get(69377);
                l.Add(vValue);

                vValue = new AssistantParameterValue();
                vValue.Value = Localization.Localization.Get(71592);
                vValue.Label = Localization.Localization.Get(68951);
                l.Add(vValue);

                pIssu.Values = l;
            }
        }

        protected void DisplayParameters()
        {
            // All fifteen parameters are fetched by number before any visibility changes, so both
            // branches below work on the same set of references.
            AssistantParameter pFineFinie = AssistantParameters.FirstOrDefault(x => x.Number == 932);
            AssistantParameter pXMatU = AssistantParameters.FirstOrDefault(x => x.Number == 933);
            AssistantParameter pZDecMat1 = AssistantParameters.FirstOrDefault(x => x.Number == 934);
            AssistantParameter pZDecMat2 = AssistantParameters.FirstOrDefault(x => x.Number == 935);
            AssistantParameter pWAxisOut = AssistantParameters.FirstOrDefault(x => x.Number == 936);
            AssistantParameter pWAxisRet1 = AssistantParameters.FirstOrDefault(x => x.Number == 937);
            AssistantParameter pWAxisRet2 = AssistantParameters.FirstOrDefault(x => x.Number == 938);
            AssistantParameter pWAxisRet3 = AssistantParameters.FirstOrDefault(x => x.Number == 939);
            AssistantParameter pZAxisPtDec1 = AssistantParameters.FirstOrDefault(x => x.Number == 940);
            AssistantParameter pZAxisPtDec2 = AssistantParameters.FirstOrDefault(x => x.Number == 941);
            AssistantParameter pActiveModeType = AssistantParameters.FirstOrDefault(x => x.Number == 942);
            AssistantParameter pMaterialOrder = AssistantParameters.FirstOrDefault(x => x.Number == 943);
            AssistantParameter pToolRotationType = AssistantParameters.FirstOrDefault(x => x.Number == 944);
            AssistantParameter pGenerationType = AssistantParameters.FirstOrDefault(x => x.Number == 956);
            AssistantParameter pGenerationOption = AssistantParameters.FirstOrDefault(x => x.Number == 957);

            // Parameter 932 is hidden first. It stays hidden in the first branch, while the else
            // branch shows it again if it is set.
            if (pFineFinie != null)
                pFineFinie.IsVisible = false;

            // The test matches 942's displayed text against the label of its first choice from
            // SetActiveModeType. With that choice selected, all thirteen dependent parameters are
            // hidden whether or not they hold values.
            if (pActiveModeType.DisplayString == Localization.Localization.Get(68746))
            {
                pXMatU.IsVisible = false;
                pZDecMat1.IsVisible = false;
                pZDecMat2.IsVisible = false;
                pWAxisRet1.IsVisible = false;
                pWAxisOut.IsVisible = false;
                pWAxisRet2.IsVisible = false;
                pWAxisRet3.IsVisible = false;
                pZAxisPtDec1.IsVisible = false;
                pZAxisPtDec2.IsVisible = false;
                pMaterialOrder.IsVisible = false;
                pToolRotationType.IsVisible = false;
                pGenerationType.IsVisible = false;
                pGenerationOption.IsVisible = false;
            }
            else
            {
                // Here each parameter is shown only if it is set. For example, with 936 set and
                // 937 unset, 936 becomes visible and 937 is hidden.
                DisplayArgumentOnlyIfPresent(pFineFinie);
                DisplayArgumentOnlyIfPresent(pXMatU);
                DisplayArgumentOnlyIfPresent(pZDecMat1);
                DisplayArgumentOnlyIfPresent(pZDecMat2);
                DisplayArgumentOnlyIfPresent(pWAxisOut);
                DisplayArgumentOnlyIfPresent(pWAxisRet1);
                DisplayArgumentOnlyIfPresent(pWAxisRet2);
                DisplayArgumentOnlyIfPresent(pWAxisRet3);
                DisplayArgumentOnlyIfPresent(pZAxisPtDec1);
                DisplayArgumentOnlyIfPresent(pZAxisPtDec2);
                DisplayArgumentOnlyIfPresent(pMaterialOrder);
                DisplayArgumentOnlyIfPresent(pToolRotationType);
                DisplayArgumentOnlyIfPresent(pGenerationType);
                DisplayArgumentOnlyIfPresent(pGenerationOption);
            }
        }

        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A set parameter is made visible and the method returns at once, an unset one is
            // hidden, and a null argument changes nothing.
            if (Argument != null && Argument.IsSet)
            {
                Argument.IsVisible = true;
                return;
            }
            
            if (Argument != null)
                Argument.IsVisible = false;
        }
    }
}
