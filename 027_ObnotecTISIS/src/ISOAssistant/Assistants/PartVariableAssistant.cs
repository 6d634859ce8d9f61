using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Assistants;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Collections.Generic;
using TISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant part variable
    /// </summary>
    public class PartVariableAssistant : ISOAssistantBase
    {
        #region Constructors
        /// <summary>
        /// Assistant part variable
        /// </summary>
        /// <param name="_Function">Function analyze</param>
        /// <param name="_ProgramEditor">Program editor</param>
        /// <param name="_Unit">Unit</param>
        /// <param name="_FeedMode">Feed mode</param>
        public PartVariableAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Order matters. The choice list comes first, LoadParameters then reads the program,
            // and UpdateIDT last derives the diameter from the piece type that was loaded.
            SetPieceType();

            LoadParameters(_Function, _ProgramEditor);

            UpdateIDT();
        }
        #endregion

        #region function
        /// <summary>
        /// Set parameter
        /// </summary>
        /// <param name="_Parameter">The parameter</param>
        /// <param name="_Value">The value</param>
        /// <returns>true if the parameter is correctly Added, else false</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool res = base.SetParameter(_Parameter, _Value);
            // The diameter is recomputed after every change, even if the base call fails, so the
            // diameter always follows the current piece type.
            UpdateIDT();

            return res;
        }

        /// <summary>
        /// Remove parameter
        /// </summary>
        /// <param name="_Parameter">The parameter</param>
        /// <returns>true if the parameter is correctly removed, else false</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool res = base.RemoveParameter(_Parameter);
            UpdateIDT();

            return res;
        }
        #endregion

        /// <summary>
        /// Give IDT depend on the piece type value
        /// </summary>
        private void UpdateIDT()
        {
            AssistantParameter s_ParamDiameter = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.PieceDiameter);
            var s_ParameterType = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.PieceType);
            // With no PieceType parameter, the fallback is M341, which gives the IDT0 diameter.
            string _TypeValue = "M341";
            if (s_ParameterType != null)
            {
                // This reads Signe from SelectedValue without a null check, so it assumes a value
                // is always selected. For this parameter Signe matches the M code, so it can be
                // compared directly.
                _TypeValue = s_ParameterType.SelectedValue.Signe;
            }

            // Only M340 gets a real default diameter. M341, the empty entry and anything else fall
            // through to IDT0.
            if (_TypeValue == "M340")
            {
                if (s_ParamDiameter != null)
                {
                    // 65 in metric and 2.559 otherwise, which is about 65 mm expressed in inches
                    // (65 / 25.4 ≈ 2.559). Any earlier diameter value is overwritten.
                    s_ParamDiameter.Value = this.m_Unit == Obnotec.DNCLib.EnumUnit.Metric ? "65" : "2.559";
                }
            } 
            else if (s_ParamDiameter != null)
            {
                s_ParamDiameter.Value = Obnotec.TISIS.ISOAssistant.AssistantsConstants.IDT0;
            }
        }

        /// <summary>
        /// Set piece type
        /// </summary>
        private void SetPieceType()
        {
            AssistantParameter s_Parameter = Parameters.FirstOrDefault(p => p.Type == FunctionEnumTypeAssistant.PieceType);

            if (s_Parameter != null)
            {
                List<AssistantParameterValue> s_Values = new List<AssistantParameterValue>();
                s_Values.Add(new AssistantParameterValue());
                // Value and Signe are both the M code, because UpdateIDT tests Signe against
                // "M340".
                s_Values.Add(new AssistantParameterValue() { Value = "M340", Signe = "M340" });
                s_Values.Add(new AssistantParameterValue() { Value = "M341", Signe = "M341" });

                s_Parameter.AssociatedValue = s_Values;
            }
        }
    }
}
