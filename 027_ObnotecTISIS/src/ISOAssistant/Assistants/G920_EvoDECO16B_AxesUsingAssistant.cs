using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using TisisLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// This construction assistant helps you create a block of code that sets the use of the machine axes and the spindle of the lathe.
    /// </summary>
    public class G920_EvoDECO16B_AxesUsingAssistant : ISOAssistantBase
    {
        #region Constructors
        /// <summary>
        /// This is the default constructor of the class.
        /// </summary>
        /// <param name="_Function">If a function of the assistant is selected then that fuction is given to the Constructor, but else the parameter is null.</param>
        /// <param name="_ProgramEditor">This parameter is used for updating the Assistant Result when the user enables/disables the jump dialog box.</param>
        /// <param name="_Unit">Holds the information about the metric and imperial system, rectilinear and circular coordinates system, sexagesimal and decimal rotary axes coordinate system etc..</param>
        /// <param name="_FeedMode">FeedMode parameter shows if unit is set to mm/rev feed or mm/min feed.</param>
        public G920_EvoDECO16B_AxesUsingAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            AssistantParameter _AxesSelectionParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("xyzaxes select"));

            // The value lists are filled before the jump and dialog handling. Each setter only
            // replaces the Values of a parameter already in Parameters and never adds one.
            SetXAxis();
            SetYAxis();
            SetZAxis();
            SetAAxis();
            SetBAxis();
            SetCAxis();
            SetSSpindle();

            // The jump-line parameter has to be initialized before DisplayParameters runs, because
            // DisplayParameters reads that parameter's value to decide the dialog setting.
            InitializeJumpLineAddressParameter(_Function, _ProgramEditor);
            // This brings the dialog setting in line with the initial jump value, so the first
            // result shown is consistent before the user changes anything.
            DisplayParameters();
        }
        #endregion

        /// <summary>
        /// The method sets the given parameter and updates the Result.
        /// </summary>
        /// <param name="_Parameter">The parameter that we want to set.</param>
        /// <param name="_Value">The value that will be set for the parameter.</param>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool _Result;
            // The base call goes first, so DisplayParameters sees the new value. The base result
            // is passed through unchanged, even when the set fails.
            _Result = base.SetParameter(_Parameter, _Value);
            // This refresh runs on every set, not only when the jump parameter changes, because
            // any parameter may be the jump parameter.
            DisplayParameters();
            return _Result;
        }

        /// <summary>
        /// The method removes the given parameter and updates the Result.
        /// </summary>
        /// <param name="_Parameter">The parameter that we want to remove.</param>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool _Result;
            // As in SetParameter, the refresh comes after the removal, so clearing the jump value
            // switches the dialog setting back to the default.
            _Result = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return _Result;
        }

        /// <summary>
        /// This method sets the values of XAxis parameter.
        /// </summary>
        protected void SetXAxis()
        {
            // Parameters are matched by exact, case-sensitive name. If no parameter is named "X",
            // the method does nothing and leaves no list.
            AssistantParameter _XParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("X"));
           
            if (_XParameter != null)
            {
                List<AssistantParameterValue> _XValues = new List<AssistantParameterValue>();
                // The blank entry comes first, so an axis can be left unset. It is also the first
                // choice in the list.
                AssistantParameterValue _Blank = new AssistantParameterValue();
                _Blank.TechnicalValue = "";
                _Blank.TranslatedValue = "";
                _XValues.Add(_Blank);
                AssistantParameterValue _YesValue = new AssistantParameterValue();
                // The Yes, No and Here entries use the same machine references on every axis where
                // they appear. Only the home-position reference differs per axis.
                _YesValue.TechnicalValue = new MachineReference(96).ToString();
                _YesValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_YES;
                _XValues.Add(_YesValue);
                AssistantParameterValue _NoValue = new AssistantParameterValue();
                _NoValue.TechnicalValue = new MachineReference(97).ToString();
                _NoValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_NO;
                _XValues.Add(_NoValue);
                AssistantParameterValue _ThisValue = new AssistantParameterValue();
                _ThisValue.TechnicalValue = new MachineReference(110).ToString();
                _ThisValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_HERE;
                _XValues.Add(_ThisValue);
                AssistantParameterValue _AtHomePositionValue = new AssistantParameterValue();
                // Each axis has its own home-position reference: X 114, Y 115, Z 116, B 124, C
                // 120, S 125. Keep them distinct when adding an axis.
                _AtHomePositionValue.TechnicalValue = new MachineReference(114).ToString();
                _AtHomePositionValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_ATHOMEPOSITION;
                _XValues.Add(_AtHomePositionValue);
                // The whole list is replaced rather than appended to, so calling this method again
                // does not duplicate the entries.
                _XParameter.Values = _XValues;
            }
        }

        /// <summary>
        /// This method sets the values of YAxis parameter.
        /// </summary>
        protected void SetYAxis()
        {
            // Y offers Blank, Yes, No and home position, but no Here entry, unlike X.
            AssistantParameter _YParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("Y"));

            if (_YParameter != null)
            {
                List<AssistantParameterValue> _YValues = new List<AssistantParameterValue>();
                AssistantParameterValue _Blank = new AssistantParameterValue();
                _Blank.TechnicalValue = "";
                _Blank.TranslatedValue = "";
                _YValues.Add(_Blank);
                AssistantParameterValue _YesValue = new AssistantParameterValue();
                _YesValue.TechnicalValue = new MachineReference(96).ToString();
                _YesValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_YES;
                _YValues.Add(_YesValue);
                AssistantParameterValue _NoValue = new AssistantParameterValue();
                _NoValue.TechnicalValue = new MachineReference(97).ToString();
                _NoValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_NO;
                _YValues.Add(_NoValue);
                AssistantParameterValue _AtHomePositionValue = new AssistantParameterValue();
                _AtHomePositionValue.TechnicalValue = new MachineReference(115).ToString();
                _AtHomePositionValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_ATHOMEPOSITION;
                _YValues.Add(_AtHomePositionValue);
                _YParameter.Values = _YValues;
            }
        }

        /// <summary>
        /// This method sets the values of ZAxis parameter.
        /// </summary>
        protected void SetZAxis()
        {
            // Z offers Blank, Yes, Here and home position, but no No entry.
            AssistantParameter _ZParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("Z"));

            if (_ZParameter != null)
            {
                List<AssistantParameterValue> _ZValues = new List<AssistantParameterValue>();
                AssistantParameterValue _Blank = new AssistantParameterValue();
                _Blank.TechnicalValue = "";
                _Blank.TranslatedValue = "";
                _ZValues.Add(_Blank);
                AssistantParameterValue _YesValue = new AssistantParameterValue();
                _YesValue.TechnicalValue = new MachineReference(96).ToString();
                _YesValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_YES;
                _ZValues.Add(_YesValue);
                AssistantParameterValue _ThisValue = new AssistantParameterValue();
                _ThisValue.TechnicalValue = new MachineReference(110).ToString();
                _ThisValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_HERE;
                _ZValues.Add(_ThisValue);
                AssistantParameterValue _AtHomePositionValue = new AssistantParameterValue();
                _AtHomePositionValue.TechnicalValue = new MachineReference(116).ToString();
                _AtHomePositionValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_ATHOMEPOSITION;
                _ZValues.Add(_AtHomePositionValue);
                _ZParameter.Values = _ZValues;
            }
        }

        /// <summary>
        /// This method sets the values of AAxis parameter.
        /// </summary>
        protected void SetAAxis()
        {
            // A gets only the blank entry, so the only choice offered for A is to leave it unset.
            AssistantParameter _AParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("A"));

            if (_AParameter != null)
            {
                List<AssistantParameterValue> _AValues = new List<AssistantParameterValue>();
                AssistantParameterValue _Blank = new AssistantParameterValue();
                _Blank.TechnicalValue = "";
                _Blank.TranslatedValue = "";
                _AValues.Add(_Blank);
                _AParameter.Values = _AValues;
            }
        }

        /// <summary>
        /// This method sets the values of BAxis parameter.
        /// </summary>
        protected void SetBAxis()
        {
            // B offers only Blank and home position.
            AssistantParameter _BParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("B"));

            if (_BParameter != null)
            {
                List<AssistantParameterValue> _BValues = new List<AssistantParameterValue>();
                AssistantParameterValue _Blank = new AssistantParameterValue();
                _Blank.TechnicalValue = "";
                _Blank.TranslatedValue = "";
                _BValues.Add(_Blank);
                AssistantParameterValue _AtHomePositionValue = new AssistantParameterValue();
                _AtHomePositionValue.TechnicalValue = new MachineReference(124).ToString();
                _AtHomePositionValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_ATHOMEPOSITION;
                _BValues.Add(_AtHomePositionValue);
                _BParameter.Values = _BValues;
            }
        }

        /// <summary>
        /// This method sets the values of CAxis parameter.
        /// </summary>
        protected void SetCAxis()
        {
            // C offers Blank, Yes and home position.
            AssistantParameter _CParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("C"));

            if (_CParameter != null)
            {
                List<AssistantParameterValue> _CValues = new List<AssistantParameterValue>();
                AssistantParameterValue _Blank = new AssistantParameterValue();
                _Blank.TechnicalValue = "";
                _Blank.TranslatedValue = "";
                _CValues.Add(_Blank);
                AssistantParameterValue _YesValue = new AssistantParameterValue();
                _YesValue.TechnicalValue = new MachineReference(96).ToString();
                _YesValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_YES;
                _CValues.Add(_YesValue);
                AssistantParameterValue _AtHomePositionValue = new AssistantParameterValue();
                _AtHomePositionValue.TechnicalValue = new MachineReference(120).ToString();
                _AtHomePositionValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_ATHOMEPOSITION;
                _CValues.Add(_AtHomePositionValue);
                _CParameter.Values = _CValues;
            }
        }

        /// <summary>
        /// This method sets the values of SSpindle parameter.
        /// </summary>
        protected void SetSSpindle()
        {
            // S has no blank entry, so the spindle list always offers one of its two choices (Yes
            // or home position) and cannot be left empty through this list.
            AssistantParameter _SParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals("S"));

            if (_SParameter != null)
            {
                List<AssistantParameterValue> _SValues = new List<AssistantParameterValue>();
                AssistantParameterValue _YesValue = new AssistantParameterValue();
                _YesValue.TechnicalValue = new MachineReference(96).ToString();
                _YesValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_YES;
                _SValues.Add(_YesValue);
                AssistantParameterValue _AtHomePositionValue = new AssistantParameterValue();
                _AtHomePositionValue.TechnicalValue = new MachineReference(125).ToString();
                _AtHomePositionValue.TranslatedValue = LocalizationsTisis.Properties.Resources.LTID_PARAM_ATHOMEPOSITION;
                _SValues.Add(_AtHomePositionValue);
                _SParameter.Values = _SValues;
            }
        }

        /// <summary>
        /// Updates the dialog box parameter according to whether the jump line address parameter has a value.
        /// </summary>
        protected void DisplayParameters()
        {
            // The jump parameter and the dialog parameter are looked up by their localized
            // resource names, so the lookup depends on the same resource strings that were used
            // when the parameters were created.
            AssistantParameter _JumpParameter = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals(LocalizationsTisis.Properties.Resources.LTID_FUNC_PARAM_JUMPLINEADDRESS));
            AssistantParameter _JumpParameterDialogBox = Parameters.FirstOrDefault(_Parameter => _Parameter.Name.Equals(LocalizationsTisis.Properties.Resources.LTID_DISABLE_DIALOG));

            // If the jump parameter is absent or has no value, control falls through to the final
            // assignment. Only a present jump parameter with a value takes the early return.
            if (_JumpParameter != null)
            {
                if (HasValue(_JumpParameter))
                {
                    // The return keeps the fallback assignment below from overwriting the value
                    // set here.
                    _JumpParameterDialogBox.SetCurrentValue(EnumAssistant.EXC0213.ToInt() != 0);
                    return;
                }
            }

            // This is the default for every case where the jump line has no value, including when
            // the jump parameter is absent.
            _JumpParameterDialogBox.SetCurrentValue(EnumAssistant.EXC0217.ToInt() != 0);
        }
    }
}
