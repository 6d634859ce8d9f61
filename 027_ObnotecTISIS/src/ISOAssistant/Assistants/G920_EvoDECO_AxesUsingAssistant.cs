/*
 * Builds the fixed choice lists for this assistant's axis and spindle parameters and keeps its
 * radio-button parameter grouping up to date. The base constructor supplies the Parameters
 * collection. The constructor then finds each axis parameter and the spindle parameter by a
 * resource name and replaces its Values with a freshly built list, all before
 * InitializeAssistantParameters runs with the function and editor. SetParameterGroup runs at the
 * end of construction and again after every SetParameter or RemoveParameter call, so the grouping
 * follows each edit. DisplayParameters makes the spindle parameter's visibility depend on whether
 * the parameter that SetZAxis fills has a value.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    #region Using
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using ISOTextEditor;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Singletons;
    #endregion

    /// <summary>
    /// Class defining the G920 assistant parameters
    /// </summary>
    public class G920_EvoDECO_AxesUsingAssistant : ISOAssistantBase
    {

        /// <summary> 
        /// Constructor
        /// </summary>
        /// <param name="_Function">Instance of the <see cref="IFunction"/> class</param>
        /// <param name="_ProgramEditor">Instance of the <see cref="ProgramEditor"/> class</param>
        public G920_EvoDECO_AxesUsingAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Looks up the parameter by the same resource name that SetSSpindle uses.
            // FirstOrDefault yields null when no parameter matches and the first one when several
            // do.
            AssistantParameter _functionAssistantParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(132808));

            // Each call below finds a different parameter by its own resource name and skips it if
            // it is missing. The calls share no state, so each list is built the same way whatever
            // order they run in.
            this.SetXAxis();
            this.SetYAxis();
            this.SetZAxis();
            this.SetAAxis();
            this.SetBAxis();
            this.SetCAxis();
            this.SetSSpindle();

            // Runs only after every value list above is assigned, so it sees parameters that
            // already carry their choices.
            this.InitializeAssistantParameters(_Function, _ProgramEditor);

            //Assistant parameters with radio buttons
            this.SetParameterGroup();
        }

        #region Public methods

        /// <summary> 
        /// Set the specified parameter with the specified value
        /// </summary>
        /// <param name="_Parameter">Instance of the <see cref="AssistantParameter"/> class</param>
        /// <param name="_Value">New value for the specified parameter</param>
        /// <remarks>Returns true if the parameter value has been changed, false othrewise</remarks>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base class decides whether the value actually changed. The result is held here
            // so the group refresh can run before it is returned.
            bool _result = base.SetParameter(_Parameter, _Value);

            // Enabled disabled parameters with radiobutton
            this.SetParameterGroup();

            // By this point the group refresh has run whether or not the value changed, so a call
            // that returns false still re-evaluates which grouped parameters are enabled.
            return _result;
        }

        /// <summary> 
        /// Remove the specified parameter
        /// </summary>
        /// <param name="_Parameter">Instance of the <see cref="AssistantParameter"/> class</param>
        /// <remarks>Returns true if the parameter has been removed, false othrewise</remarks>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // The base class decides whether anything was removed. The result is held so that
            // grouping is refreshed before the caller sees it.
            bool _result = base.RemoveParameter(_Parameter);

            // Enabled disabled parameters with radiobutton
            this.SetParameterGroup();

            // The refresh has run even when nothing was removed, which keeps the enabled states in
            // step with the current parameter set.
            return _result;
        }
        #endregion

        #region Protected methods

        /// <summary> 
        /// Set the X axis parameters
        /// </summary>
        protected void SetXAxis()
        {
            // With duplicate names only the first matching parameter receives the list built
            // below.
            AssistantParameter _xAxisParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130915));

            // When no X parameter exists the method returns without changing anything.
            if (_xAxisParameter != null)
            {
                AssistantParameter _parameter = _xAxisParameter;

                // Every alias below (_xAxisParameterValues, _xAxisParameterValues_1b and the rest)
                // refers to this one list. Each Add therefore appends to it in order.
                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _xAxisParameterValues = _values;
                // The first entry has an empty value and empty text, which puts a blank choice
                // ahead of the real ones.
                AssistantParameterValue _xAxisParameterValue0 = new AssistantParameterValue();
                _xAxisParameterValue0.Value = "";
                _xAxisParameterValue0.Text = "";
                _xAxisParameterValues.Add(_xAxisParameterValue0);

                List<AssistantParameterValue> _xAxisParameterValues_1b = _values;
                AssistantParameterValue _xAxisParameterValue1b = new AssistantParameterValue();
                _xAxisParameterValue1b.Value = StringResources.ReadInternedString(68954);
                // This text resource also labels the first real choice of the Y, Z and C axes and
                // of the spindle, while each of them pulls its value from a different resource.
                _xAxisParameterValue1b.Text = StringResources.ReadInternedString(68746);
                _xAxisParameterValues_1b.Add(_xAxisParameterValue1b);

                List<AssistantParameterValue> _xAxisParameterValues_2b = _values;
                AssistantParameterValue assistantParameterValueV = new AssistantParameterValue();
                assistantParameterValueV.Value = StringResources.ReadInternedString(68977);
                // Uses the same text resource as the second real Y entry, but a different value
                // resource.
                assistantParameterValueV.Text = StringResources.ReadInternedString(69000);
                _xAxisParameterValues_2b.Add(assistantParameterValueV);

                List<AssistantParameterValue> _xAxisParameterValues_3b = _values;
                AssistantParameterValue assistantParameterValueV_1b = new AssistantParameterValue();
                assistantParameterValueV_1b.Value = StringResources.ReadInternedString(69354);
                // Uses the same text resource as the second real Z entry, again with its own
                // value.
                assistantParameterValueV_1b.Text = StringResources.ReadInternedString(69377);
                _xAxisParameterValues_3b.Add(assistantParameterValueV_1b);

                List<AssistantParameterValue> _xAxisParameterValues_5a = _values;
                AssistantParameterValue _xAxisParameterValues_5b = new AssistantParameterValue();
                _xAxisParameterValues_5b.Value = StringResources.ReadInternedString(69003);
                // The last entry's text resource is shared with the last entry of Y, Z, C and the
                // spindle.
                _xAxisParameterValues_5b.Text = StringResources.ReadInternedString(68951);
                _xAxisParameterValues_5a.Add(_xAxisParameterValues_5b);

                // Values is replaced as a whole, not extended, so a second call rebuilds the same
                // five entries (blank plus four choices) instead of duplicating them.
                _parameter.Values = _values;
            }
        }

        /// <summary> 
        /// Set the Y axis parameters
        /// </summary>
        protected void SetYAxis()
        {
            AssistantParameter _yAxisParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130926));

            // A missing Y parameter leaves everything unchanged.
            if (_yAxisParameter != null)
            {
                AssistantParameter _parameter = _yAxisParameter;

                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                // All aliases below refer to the same list, so the entries keep the order in which
                // they are added.
                List<AssistantParameterValue> _yAxisParameterValues = _values;
                AssistantParameterValue _yAxisParameterValues_0 = new AssistantParameterValue();
                // Blank first entry, as with X.
                _yAxisParameterValues_0.Value = "";
                _yAxisParameterValues_0.Text = "";
                _yAxisParameterValues.Add(_yAxisParameterValues_0);

                List<AssistantParameterValue> _yAxisParameterValues_1b = _values;
                AssistantParameterValue assistantParameterValueV = new AssistantParameterValue();
                assistantParameterValueV.Value = StringResources.ReadInternedString(69026);
                assistantParameterValueV.Text = StringResources.ReadInternedString(68746);
                _yAxisParameterValues_1b.Add(assistantParameterValueV);

                List<AssistantParameterValue> _yAxisParameterValues_2c = _values;
                AssistantParameterValue assistantParameterValueV_1 = new AssistantParameterValue();
                assistantParameterValueV_1.Value = StringResources.ReadInternedString(69049);
                assistantParameterValueV_1.Text = StringResources.ReadInternedString(69000);
                _yAxisParameterValues_2c.Add(assistantParameterValueV_1);

                List<AssistantParameterValue> _yAxisParameterValues_3a = _values;
                AssistantParameterValue _yAxisParameterValues_3b = new AssistantParameterValue();
                _yAxisParameterValues_3b.Value = StringResources.ReadInternedString(69072);
                _yAxisParameterValues_3b.Text = StringResources.ReadInternedString(68951);
                _yAxisParameterValues_3a.Add(_yAxisParameterValues_3b);

                // The Y list ends with four entries: the blank one plus three choices.
                _parameter.Values = _values;
            }
        }

        /// <summary> 
        /// Set the Z axis parameters
        /// </summary>
        protected void SetZAxis()
        {
            AssistantParameter _zAxisParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130937));

            // A missing Z parameter leaves everything unchanged.
            if (_zAxisParameter != null)
            {
                AssistantParameter _parameter = _zAxisParameter;

                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _zAxisParameterValues = _values;
                AssistantParameterValue _zAxisParameterValuesV = new AssistantParameterValue();
                // Blank first entry, as with X and Y.
                _zAxisParameterValuesV.Value = "";
                _zAxisParameterValuesV.Text = "";
                _zAxisParameterValues.Add(_zAxisParameterValuesV);

                List<AssistantParameterValue> _zAxisParameterValues_1b = _values;
                AssistantParameterValue assistantParameterValueV = new AssistantParameterValue();
                assistantParameterValueV.Value = StringResources.ReadInternedString(69095);
                assistantParameterValueV.Text = StringResources.ReadInternedString(68746);
                _zAxisParameterValues_1b.Add(assistantParameterValueV);

                List<AssistantParameterValue> _zAxisParameterValues_2c = _values;
                AssistantParameterValue _zAxisParameterValues_2 = new AssistantParameterValue();
                // Shares its text resource with the third real X entry.
                _zAxisParameterValues_2.Value = StringResources.ReadInternedString(69380);
                _zAxisParameterValues_2.Text = StringResources.ReadInternedString(69377);
                _zAxisParameterValues_2c.Add(_zAxisParameterValues_2);

                List<AssistantParameterValue> _zAxisParameterValues_3a = _values;
                AssistantParameterValue _zAxisParameterValues_3b = new AssistantParameterValue();
                _zAxisParameterValues_3b.Value = StringResources.ReadInternedString(69141);
                _zAxisParameterValues_3b.Text = StringResources.ReadInternedString(68951);
                _zAxisParameterValues_3a.Add(_zAxisParameterValues_3b);

                // The Z list ends with four entries: the blank one plus three choices.
                _parameter.Values = _values;
            }
        }

        /// <summary> 
        /// Set the A axis parameters
        /// </summary>
        protected void SetAAxis()
        {
            // With duplicate names only the first matching parameter is changed.
            AssistantParameter _aAxisParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130948));

            if (_aAxisParameter != null)
            {
                AssistantParameter _parameter = _aAxisParameter;

                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _aAxisParameterValues = _values;
                AssistantParameterValue _aAxisParameterValues_0 = new AssistantParameterValue();
                // The A axis gets only the blank entry.
                _aAxisParameterValues_0.Value = "";
                _aAxisParameterValues_0.Text = "";
                _aAxisParameterValues.Add(_aAxisParameterValues_0);

                // The A list holds exactly one item, so the only choice offered is empty.
                _parameter.Values = _values;
            }
        }

        /// <summary> 
        /// Set the B axis parameters
        /// </summary>
        protected void SetBAxis()
        {
            AssistantParameter _bAxisParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130959));

            if (_bAxisParameter != null)
            {
                AssistantParameter _parameter = _bAxisParameter;

                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _bAxisParameterValues = _values;
                AssistantParameterValue _bAxisParameterValues_0 = new AssistantParameterValue();
                // Like A, the B axis gets only the blank entry.
                _bAxisParameterValues_0.Value = "";
                _bAxisParameterValues_0.Text = "";
                _bAxisParameterValues.Add(_bAxisParameterValues_0);

                // The B list holds exactly one item.
                _parameter.Values = _values;
            }
        }

        /// <summary> 
        /// Set the C axis parameters
        /// </summary>
        protected void SetCAxis()
        {
            AssistantParameter _cAxisParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130970));

            if (_cAxisParameter != null)
            {
                AssistantParameter _parameter = _cAxisParameter;

                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _cAxisParameterValues = _values;
                AssistantParameterValue _cAxisParameterValues_0 = new AssistantParameterValue();
                // Blank first entry, followed by two real choices.
                _cAxisParameterValues_0.Value = "";
                _cAxisParameterValues_0.Text = "";
                _cAxisParameterValues.Add(_cAxisParameterValues_0);

                List<AssistantParameterValue> _cAxisParameterValues_1b = _values;
                AssistantParameterValue _cAxisParameterValues_1c = new AssistantParameterValue();
                _cAxisParameterValues_1c.Value = StringResources.ReadInternedString(69210);
                _cAxisParameterValues_1c.Text = StringResources.ReadInternedString(68746);
                _cAxisParameterValues_1b.Add(_cAxisParameterValues_1c);

                List<AssistantParameterValue> _cAxisParameterValues_2a = _values;
                AssistantParameterValue _cAxisParameterValues_2b = new AssistantParameterValue();
                _cAxisParameterValues_2b.Value = StringResources.ReadInternedString(69233);
                _cAxisParameterValues_2b.Text = StringResources.ReadInternedString(68951);
                _cAxisParameterValues_2a.Add(_cAxisParameterValues_2b);

                // The C list ends with three entries: the blank one, the shared first-choice text
                // and the shared last-choice text.
                _parameter.Values = _values;
            }
        }

        /// <summary> 
        /// Set the SSpindle parameters
        /// </summary>
        protected void SetSSpindle()
        {
            // Same resource name as the lookup in the constructor.
            AssistantParameter _SSpindleParameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(132808));
            if (_SSpindleParameter != null)
            {
                AssistantParameter _parameter = _SSpindleParameter;

                List<AssistantParameterValue> _values = new List<AssistantParameterValue>();

                List<AssistantParameterValue> _sSpindleParameterValues = _values;
                // Unlike the axes, there is no blank entry here. The first real choice comes
                // first, so nothing empty can be selected.
                AssistantParameterValue _sSpindleParameterValues_0 = new AssistantParameterValue();
                _sSpindleParameterValues_0.Value = StringResources.ReadInternedString(70652);
                _sSpindleParameterValues_0.Text = StringResources.ReadInternedString(68746);
                _sSpindleParameterValues.Add(_sSpindleParameterValues_0);

                List<AssistantParameterValue> _sSpindleParameterValues_1b = _values;
                AssistantParameterValue _sSpindleParameterValues_1c = new AssistantParameterValue();
                _sSpindleParameterValues_1c.Value = StringResources.ReadInternedString(70675);
                _sSpindleParameterValues_1c.Text = StringResources.ReadInternedString(68951);
                _sSpindleParameterValues_1b.Add(_sSpindleParameterValues_1c);
                // The spindle list ends with two items, labelled by the same two text resources
                // that open and close the X, Y, Z and C lists.
                _parameter.Values = _values;
            }
        }
        
        /// <summary> 
        /// Display/hide the main parameters
        /// </summary>
        protected void DisplayParameters()
        {
            // Finds the parameter that SetZAxis fills. Whether it has a value decides the spindle
            // parameter's visibility.
            var _parameterAxis = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(130937));
            // Same name as SetSSpindle's parameter. The branches below set IsVisible on the result
            // directly, so this parameter must be present when the method runs.
            var _parameter = this.Parameters.FirstOrDefault(_p => _p.Name == StringResources.ReadInternedString(132808));
            // A missing Z parameter is treated the same as one without a value. Each branch reads
            // a different integer resource and shows the spindle parameter only when that integer
            // is nonzero.
            if (_parameterAxis != null && _parameterAxis.HasValue)
                _parameter.IsVisible = ResourceReader.ReadInt32(32360) != 0;
            else
                _parameter.IsVisible = ResourceReader.ReadInt32(32364) != 0;
        }
        #endregion
    }
}
