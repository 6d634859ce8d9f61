/*
 * Configures the value lists of OutsideWhirlingAssistant once the ISOAssistantBase constructor has
 * run. Three setters each look up one parameter by its FunctionEnumTypeAssistant type in the
 * inherited Parameters collection and give it a fresh three-entry AssociatedValue list.
 * LoadParameters is then called with the same function and program editor. A setter does nothing
 * when its parameter type is absent. Because the lists are attached before LoadParameters, they
 * are already on the parameters when that call runs.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Assistants;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant outside whirling
    /// </summary>
    public class OutsideWhirlingAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Assistant outside whirling
        /// </summary>
        /// <param name="_Function">Function analyze</param>
        /// <param name="_ProgramEditor">Program editor</param>
        /// <param name="_Unit">Unit</param>
        /// <param name="_FeedMode">Feed mode</param>
        public OutsideWhirlingAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Direction
            SetDirection();

            // Withdrawal type
            SetWithdrawalType();

            // Stop spindle
            SetStopSpindle();

            // Load parameters
            LoadParameters(_Function, _ProgramEditor);
        }
 
        #endregion

        #region Setter

        /// <summary>
        /// Set direction
        /// </summary>
        protected void SetDirection()
        {
            // Only the first parameter of the stepover-direction type is taken; if Parameters
            // holds none, FirstOrDefault yields null and the method leaves everything unchanged.
            AssistantParameter s_Parameter = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.StepoverDirection);

            if (s_Parameter != null)
            {
                // A new list and new value objects are built on every call, so no two parameters
                // share list instances and a repeated call replaces rather than appends.
                List<AssistantParameterValue> s_Values = new List<AssistantParameterValue>();
                // Here Value and Signe hold the same string in each of the three entries, in the
                // order blank, minus, plus.
                AssistantParameterValue s_ValuePlus = new AssistantParameterValue();
                s_ValuePlus.Value = "";
                s_ValuePlus.Signe = "";
                s_Values.Add(s_ValuePlus);
                AssistantParameterValue s_ValueMinus = new AssistantParameterValue();
                s_ValueMinus.Value = "-";
                s_ValueMinus.Signe = "-";
                s_Values.Add(s_ValueMinus);
                AssistantParameterValue s_ValuesPlus = new AssistantParameterValue();
                s_ValuesPlus.Value = "+";
                s_ValuesPlus.Signe = "+";
                s_Values.Add(s_ValuesPlus);

                // This assignment replaces any list the parameter already held.
                s_Parameter.AssociatedValue = s_Values;
            }
        }



        /// <summary>
        /// Set withdrawal type
        /// </summary>
        protected void SetWithdrawalType()
        {
            // This uses the same lookup and the same three Value/Signe pairs as SetDirection,
            // applied to the withdrawing-type parameter instead.
            AssistantParameter s_Parameter = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.WithdrawingType);

            if (s_Parameter != null)
            {
                List<AssistantParameterValue> s_Values = new List<AssistantParameterValue>();
                AssistantParameterValue s_ValuePlus = new AssistantParameterValue();
                s_ValuePlus.Value = "";
                s_ValuePlus.Signe = "";
                s_Values.Add(s_ValuePlus);
                AssistantParameterValue s_ValueMinus = new AssistantParameterValue();
                s_ValueMinus.Value = "-";
                s_ValueMinus.Signe = "-";
                s_Values.Add(s_ValueMinus);
                AssistantParameterValue s_ValuesPlus = new AssistantParameterValue();
                s_ValuesPlus.Value = "+";
                s_ValuesPlus.Signe = "+";
                s_Values.Add(s_ValuesPlus);

                s_Parameter.AssociatedValue = s_Values;
            }
        }
        #endregion
        #region Setter

        /// <summary>
        /// Set stop spindle
        /// </summary>
        protected void SetStopSpindle()
        {
            // The stop-spindle parameter is looked up the same way; if it is absent, nothing is
            // set.
            AssistantParameter s_Parameter = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.StopSpindle);

            if (s_Parameter != null)
            {
                List<AssistantParameterValue> s_Values = new List<AssistantParameterValue>();
                AssistantParameterValue s_ValuePlus = new AssistantParameterValue();
                s_ValuePlus.Value = "";
                s_ValuePlus.Signe = "";
                s_Values.Add(s_ValuePlus);
                AssistantParameterValue s_ValueMinus = new AssistantParameterValue();
                // Unlike the other two setters, Value and Signe differ here. The entry with Signe
                // "-" holds Value "M5", and the one with Signe "+" holds Value "M0". Code that
                // reads Signe sees the same "-" and "+" as the other setters, while Value carries
                // the code text.
                s_ValueMinus.Value = "M5";
                s_ValueMinus.Signe = "-";
                s_Values.Add(s_ValueMinus);
                AssistantParameterValue s_ValuesPlus = new AssistantParameterValue();
                s_ValuesPlus.Value = "M0";
                s_ValuesPlus.Signe = "+";
                s_Values.Add(s_ValuesPlus);

                // This replaces any existing list; the entry order by sign (blank, "-", "+")
                // matches SetDirection and SetWithdrawalType.
                s_Parameter.AssociatedValue = s_Values;
            }
        }



        #endregion
    }
}
