/*
 * Keeps the transition position parameter in step with the ejection type parameter. The
 * constructor initializes the base, the component and the info, then runs one display pass. Each
 * SetParameter or RemoveParameter call delegates to the base and then repeats that pass, so the
 * transition position reflects the latest ejection choice. SetEjectionType supplies a fixed choice
 * list for the ejection type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using TISIS.Localization;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G919_ConditionalExtractionPartAssistant : ISOAssistantBase
    {

        #region "Constructor"

        /// <summary>
        /// DisplayParameters runs last so that the first display reflects the state set up by the
        /// two initialize calls.
        /// </summary>
        public G919_ConditionalExtractionPartAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitializeComponent();
            InitializeInfo(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// The base result is returned unchanged, and the redisplay happens whether or not the base
        /// accepted the value.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool bResult = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bResult;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool bResult = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Replaces the ejection type's choices with four entries: a blank first entry, then three
        /// entries whose values are localized strings. It does nothing when no ejection type
        /// parameter is present.
        /// </summary>
        protected virtual void SetEjectionType()
        {
            AssistantParameter oEjectionTypePar = Parameters.FirstOrDefault(x => x.GetIdentity() == Function.EjectionType);

            if (oEjectionTypePar != null)
            {
                AssistantParameter oPar = oEjectionTypePar;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                values.Add(new AssistantParameterValue());

                AssistantParameterValue oFirstValue = new AssistantParameterValue();
                oFirstValue.Text = "Type 1";
                oFirstValue.Value = _L.S(32572);
                values.Add(oFirstValue);

                AssistantParameterValue oSecondValue = new AssistantParameterValue();
                oSecondValue.Text = "Type 2";
                oSecondValue.Value = _L.S(32574);
                values.Add(oSecondValue);

                AssistantParameterValue oThirdValue = new AssistantParameterValue();
                oThirdValue.Text = "Type 3";
                oThirdValue.Value = _L.S(33091);
                values.Add(oThirdValue);

                oPar.Values = values;
            }
        }

        /// <summary>
        /// Visibility depends only on StyleVariant being at least 0x330. The ejection type only
        /// decides which localized value becomes editable.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter oEjectionTypePar = Parameters.FirstOrDefault(x => x.GetIdentity() == Function.EjectionType);
            AssistantParameter oTransitionPositionPar = Parameters.FirstOrDefault(x => x.GetIdentity() == Function.TransitionPosition);

            oTransitionPositionPar.Visible = SFunctions.StyleVariant >= 0x330;

            if (oEjectionTypePar != null && oEjectionTypePar.IsDefined)
            {
                oTransitionPositionPar.Visible = SFunctions.StyleVariant >= 0x330;
                // For example, a value equal to string 32572 or 32574 gives the transition
                // position string 33091. A value equal to 33091 gives it 33131. Any other value
                // leaves the editable value unchanged.
                if (oEjectionTypePar.GetValue().ToString() == _L.S(32572) || oEjectionTypePar.GetValue().ToString() == _L.S(32574))
                {
                    oTransitionPositionPar.SetEditable(_L.S(33091));
                }
                else if (oEjectionTypePar.GetValue().ToString() == _L.S(33091))
                {
                    oTransitionPositionPar.SetEditable(_L.S(33131));
                }
                // Returning here skips the final visibility assignment, which would set the same
                // value again.
                return;
            }
            oTransitionPositionPar.Visible = SFunctions.StyleVariant >= 0x330;
        }

        #endregion

    }
}
