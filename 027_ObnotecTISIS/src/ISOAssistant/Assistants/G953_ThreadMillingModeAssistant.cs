/*
 * Sets up and maintains an editing assistant for a thread milling mode function, mainly by
 * deciding which of its parameters are visible. The constructor fills the choice lists of three
 * parameters, reads the function's parameters, then computes visibility. SetParameter and
 * RemoveParameter pass the edit to the base class and then recompute visibility, so what is shown
 * follows each edit. When the parameter with code CODEPARAMETERSC holds AXIAL, the other listed
 * parameters are shown; otherwise each is shown only if it holds a non-empty value. Parameters are
 * found by code in this.Parameters, and the first match is used.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using Obnotec.TISIS.ISOAssistant;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using ISOTextEditor;

    public partial class G953_ThreadMillingModeAssistant : ISOAssistantBase
    {
        /// <summary>
        /// DisplayParameters runs last, so visibility reflects the parameter values as they stand
        /// after ReadFunctionParameters.
        /// </summary>
        public G953_ThreadMillingModeAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.SetActiveModeType();      
            this.SetToolRotationType();
            this.SetMaterialOrderRotation();
            this.ReadFunctionParameters(_Function, _ProgramEditor);
            this.DisplayParameters();
        }


        /// <summary>
        /// Visibility is refreshed whether or not the base call succeeded, and the base result is
        /// returned unchanged.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool Result = base.SetParameter(_Parameter, _Value);
            this.DisplayParameters();
            return Result;
        }

        /// <summary>
        /// Outside axial mode, clearing a parameter can hide it, because
        /// DisplayArgumentOnlyIfPresent hides parameters whose value renders as an empty string.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool Result = base.RemoveParameter(_Parameter);
            this.DisplayParameters();
            return Result;
        }

        /// <summary>
        /// Replaces the choice list of the CODEPARAMETER parameter with four entries, in the order
        /// CONTINUOUS, SELECTED, YY, XX. If no parameter has that code, nothing changes.
        /// </summary>
        protected void SetMaterialOrderRotation()
        {
            AssistantParameter CONTINUOUSORSELECTED = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETER);
            if (CONTINUOUSORSELECTED != null)
            {
                AssistantParameter Parameter = CONTINUOUSORSELECTED;
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();

                // Each of the underscore-named locals refers to the same Values list, so all four
                // entries end up in the one list assigned at the end.
                List<AssistantParameterValue> _CONTINUOUSVALUE = Values;
                AssistantParameterValue Value1 = new AssistantParameterValue();
                Value1.Value = CONTINUOUS;
                Value1.Label = LABELCONTINUOUS;
                _CONTINUOUSVALUE.Add(Value1);

                List<AssistantParameterValue> _SELECTEDVALUE = Values;
                AssistantParameterValue Value2 = new AssistantParameterValue();
                Value2.Value = SELECTED;
                Value2.Label = LABELSELECTED;
                _SELECTEDVALUE.Add(Value2);

                List<AssistantParameterValue> _YY = Values;
                AssistantParameterValue Value3 = new AssistantParameterValue();
                Value3.Value = YY;
                Value3.Label = LABELYY;
                _YY.Add(Value3);

                List<AssistantParameterValue> _XX = Values;
                AssistantParameterValue Value4 = new AssistantParameterValue();
                Value4.Value = XX;
                Value4.Label = LABELXX;
                _XX.Add(Value4);


                Parameter.Values = Values;
            }
        }

        /// <summary>
        /// Gives the CODEPARAMETERSC parameter two choices, AXIAL then FRONTAL. DisplayParameters
        /// treats every value other than AXIAL in the same way.
        /// </summary>
        protected void SetActiveModeType()
        {
            AssistantParameter AxialOrFrontal = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERSC);
            if (AxialOrFrontal != null)
            {
                AssistantParameter Parameter = AxialOrFrontal;
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _AXIALVALUE = Values;
                AssistantParameterValue Value1 = new AssistantParameterValue();
                Value1.Value= AXIAL;
                Value1.Label = LABELAXIAL;
                _AXIALVALUE.Add(Value1);

                List<AssistantParameterValue> _FRONTALVALUE = Values;
                AssistantParameterValue Value2 = new AssistantParameterValue();
                Value2.Value = FRONTAL;
                Value2.Label = LABELFRONTAL;
                _FRONTALVALUE.Add(Value2);

                Parameter.Values = Values;
            }         
        }

        /// <summary>
        /// Gives the tool rotation parameter three choices. The list starts with an entry whose
        /// value and label are both empty, followed by CLOCKWISE and COUNTERCLOCKWISE.
        /// </summary>
        protected void SetToolRotationType()
        {
            AssistantParameter CommandTypeValueSetedParameter = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERTOOLROTATION);

            if (CommandTypeValueSetedParameter != null)
            {
                AssistantParameter Parameter = CommandTypeValueSetedParameter;
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _UNKNOWNVALUE = Values;
                AssistantParameterValue Value1 = new AssistantParameterValue();
                Value1.Value = "";
                Value1.Label = "";
                _UNKNOWNVALUE.Add(Value1);

                List<AssistantParameterValue> _ClockwiseValue = Values;
                AssistantParameterValue Value2 = new AssistantParameterValue();
                Value2.Value = CLOCKWISE;
                Value2.Label = LABELCLOCKWISE;
                _ClockwiseValue.Add(Value2);

                List<AssistantParameterValue> _COUNTERCLOCKWISEVALUE = Values;
                AssistantParameterValue Value3 = new AssistantParameterValue();
                Value3.Value = COUNTERCLOCKWISE;
                Value3.Label = LABELCOUNTERCLOCKWISE;
                _COUNTERCLOCKWISEVALUE.Add(Value3);

                Parameter.Values = Values;
            }         
        }

        /// <summary>
        /// Any of these lookups can return null. Every use below checks for null except the one for
        /// SCarg.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter SCarg = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERSC);
            AssistantParameter CarboTipalu = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETER);
            AssistantParameter Slarg = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERSL);
            AssistantParameter Sprof = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERSP);
            AssistantParameter ADDdis = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERADD);
            AssistantParameter Uhelix = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERUP);
            AssistantParameter Rprofil = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERRP);
            AssistantParameter ToolRotation = this.Parameters.FirstOrDefault(Item => Item.Code == CODEPARAMETERTOOLROTATION);

   
            // The mode parameter itself is always shown. Its value is compared with AXIAL as a
            // string.
            SCarg.IsVisibleDefault = true;
            if (SCarg.Value.ToString() == AXIAL)
            {
                // In axial mode, these six parameters are shown whatever their values, and missing
                // ones are skipped. ADDdis is left out here and handled next.
                foreach (AssistantParameter Argument in new AssistantParameter[] { CarboTipalu, Slarg, Sprof, Uhelix, Rprofil, ToolRotation })
                {
                    if (Argument != null)
                    {
                        Argument.IsVisibleDefault = (true);
                    }
                }
                // ADDdis is shown outright only when Sprof has a non-empty value, and the return
                // ends the method. If Sprof is missing or renders as empty, ADDdis falls through
                // to the present-only rule, so it stays visible only if it has its own value.
                if (Sprof != null && !string.IsNullOrEmpty(Sprof.Value.ToString()))
                {
                    if (ADDdis != null) ADDdis.IsVisibleDefault = (true);
                    return;
                }
                this.DisplayArgumentOnlyIfPresent(ADDdis);
            }
            else
            {
                // For any mode other than AXIAL, each parameter's visibility depends only on its
                // own value: non-empty values are shown, and empty ones are hidden.
                this.DisplayArgumentOnlyIfPresent(CarboTipalu);
                this.DisplayArgumentOnlyIfPresent(Slarg);
                this.DisplayArgumentOnlyIfPresent(Sprof);
                this.DisplayArgumentOnlyIfPresent(ADDdis);
                this.DisplayArgumentOnlyIfPresent(Uhelix);
                this.DisplayArgumentOnlyIfPresent(Rprofil);
                this.DisplayArgumentOnlyIfPresent(ToolRotation);
            }
          
        }

        /// <summary>
        /// A null argument is left untouched. Otherwise the parameter is shown only when
        /// Value.ToString() is non-empty. For example, a value of 0 renders as "0" and is shown,
        /// while an empty string is hidden.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (!string.IsNullOrEmpty(Argument.Value.ToString()))
                {
                    Argument.IsVisibleDefault = (true);
                    return;
                }
                Argument.IsVisibleDefault = (false);
            }
        }
    }
}
