using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Expressions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Macros;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Class for G97! computation of Multiple Threading Assistant.
    /// </summary>
    public class G978_PP_MultipleThreadingAssistant : ISOAssistantBase
    {

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_Function">Function you want to edit.</param>
        /// <param name="_ProgramEditor">Editor to interact.</param>
        /// <param name="_Unit">Unit of the editor.</param>
        /// <param name="_FeedMode">Scene's feed mode.</param>
        public G978_PP_MultipleThreadingAssistant( IFunction _Function,
                                                 ProgramEditor _ProgramEditor,
                                                 EnumUnit _Unit,
                                                 EnumFeedMode _FeedMode )
            : base( _Function, _ProgramEditor, _Unit, _FeedMode )
        {
            // Order matters: the function and program are analysed first so that the parameters
            // exist before their visibility is computed by DisplayParameters.
            this.ComputeFunction();
            this.ComputeProgram();
            this.UpdateAssistantParameters( _Function, _ProgramEditor );
            this.DisplayParameters();
        }

        /// <summary>
        /// Update an assistant.<br />
        /// Search for the parameter that corresponds to the "_Parameter" instance and set the
        /// "_Value" into it.
        /// </summary>
        /// <param name="_Parameter">Parameter you want to edit.</param>
        /// <param name="_Value">Value to put for parameter.</param>
        public override bool SetParameter( AssistantParameter _Parameter,
                                            object _Value )
        {
            // The base result is kept and returned unchanged; visibility is recomputed even when
            // the base call reports failure.
            bool _Result = base.SetParameter( _Parameter, _Value );

            // A new value may change whether "P" is used, so its display state is refreshed after
            // every edit.
            this.DisplayParameters();

            return _Result;
        }

        /// <summary>
        /// Remove the parameter instance.<br />
        /// Search for the "_Parameter" instance and remove it from the assistant parameters
        /// collection.
        /// </summary>
        /// <param name="_Parameter">Parameter you want to remove from the assistant.</param>
        public override bool RemoveParameter( AssistantParameter _Parameter )
        {
            bool _Result = base.RemoveParameter( _Parameter );

            // Removing an argument can hide "P", so visibility is recomputed the same way as after
            // SetParameter.
            this.DisplayParameters();

            return _Result;
        }

        /// <summary>
        /// Set the penetration mode argument.
        /// </summary>
        protected void SetPenetrationMode()
        {
            AssistantParameter _NextParameter;
            AssistantParameter _Parameter;
            List<AssistantParameterValue> _Components;
            AssistantParameterValue _Component;

            // Only the first parameter with modifier "L" receives the list; if the function has
            // none, nothing changes.
            _NextParameter = this.AssistantParameters.FirstOrDefault( _Param => _Param.Modifier.Equals( "L" ) );
            if(_NextParameter != null)
            {
                _Parameter = _NextParameter;

                _Components = new List<AssistantParameterValue>();

                // The empty first entry lets the user clear the argument; the three mode values
                // follow it in a fixed order.
                _Component = new AssistantParameterValue();
                _Component.Value = "";
                _Component.Label = "";
                _Components.Add( _Component );

                _Component = new AssistantParameterValue();
                _Component.Value = Localization.Ansi.G976_PP_Value.L();
                _Component.Label = Localization.Ansi.G976_PP_Value_T.L();
                _Components.Add( _Component );

                _Component = new AssistantParameterValue();
                _Component.Value = Localization.Ansi.G977_PP_Value.L();
                _Component.Label = Localization.Ansi.G977_PP_Value_T.L();
                _Components.Add( _Component );

                _Component = new AssistantParameterValue();
                _Component.Value = Localization.Ansi.G978_PP_Value.L();
                _Component.Label = Localization.Ansi.G978_PP_Value_T.L();
                _Components.Add( _Component );

                _Parameter.Components = _Components;
            }
        }

        /// <summary>
        /// Set the synchro override argument.
        /// </summary>
        protected void SetSynchroOverride()
        {
            AssistantParameter _NextParameter;
            AssistantParameter _Parameter;
            List<AssistantParameterValue> _Components;
            AssistantParameterValue _Component;

            // Applies only to the first parameter with modifier "K"; absent means no change.
            _NextParameter = this.AssistantParameters.FirstOrDefault( _Param => _Param.Modifier.Equals( "K" ) );
            if(_NextParameter != null)
            {
                _Parameter = _NextParameter;

                _Components = new List<AssistantParameterValue>();

                // Same empty first entry as for "L", followed by the two synchro override choices.
                _Component = new AssistantParameterValue();
                _Component.Value = "";
                _Component.Label = "";
                _Components.Add( _Component );

                _Component = new AssistantParameterValue();
                _Component.Value = Localization.Ansi.G979_PP_Value.L();
                _Component.Label = Localization.Ansi.G979_PP_Value_T.L();
                _Components.Add( _Component );

                _Component = new AssistantParameterValue();
                _Component.Value = Localization.Ansi.G97A_PP_Value.L();
                _Component.Label = Localization.Ansi.G97A_PP_Value_T.L();
                _Components.Add( _Component );

                // The whole list is replaced, so calling this again never duplicates choices.
                _Parameter.Components = _Components;
            }
        }

        /// <summary>
        /// Displaying method.<br />
        /// Display parameters that should appear depending of some other parameters state. If a
        /// parameters should not be available, its 'Available' property will be 'false', and 'true'
        /// otherwise.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter _MultiplethreadingModeParameter;
            AssistantParameter _PenetrationModeCurvilinearParameter;

            // Lookups by modifier letter: "L" is the threading mode, "P" the dependent argument
            // whose display state is set here; either may be null.
            _MultiplethreadingModeParameter = this.AssistantParameters.FirstOrDefault( _Parameter => _Parameter.Modifier.Equals( "L" ) );
            _PenetrationModeCurvilinearParameter = this.AssistantParameters.FirstOrDefault( _Parameter => _Parameter.Modifier.Equals( "P" ) );

            if(_MultiplethreadingModeParameter != null)
            {
                if(_MultiplethreadingModeParameter.IsUsed)
                {
                    // Only the first component of "L" is compared, against a value distinct from
                    // the three offered in the "L" list; both branches then make the same call, so
                    // "P" follows its own IsUsed state whatever "L" holds.
                    if(Convert.ToString( _MultiplethreadingModeParameter.Components.First().Value ).Equals( Localization.Ansi.G97_PP_Value.L() ))
                    {
                        this.DisplayArgumentOnlyIfPresent( _PenetrationModeCurvilinearParameter );
                        return;
                    }
                    else
                    {
                        this.DisplayArgumentOnlyIfPresent( _PenetrationModeCurvilinearParameter );
                        return;
                    }
                }
            }
            // Reached when "L" is absent or unused; "P" still gets its display state, so a missing
            // mode argument never leaves it with a stale flag.
            this.DisplayArgumentOnlyIfPresent( _PenetrationModeCurvilinearParameter );
        }

        /// <summary>
        /// Display argument depending on its state.<br />
        /// If the parameter is used then it will be display.
        /// </summary>
        /// <param name="Argument">Argument you want to display.</param>
        protected void DisplayArgumentOnlyIfPresent( AssistantParameter Argument )
        {
            // A null argument is left untouched, so a function without "P" is simply skipped
            // rather than failing.
            if(Argument != null)
            {
                if(Argument.IsUsed)
                {
                    // Return keeps the hide assignment below for unused arguments only.
                    Argument.IsDisplayed = true;
                    return;
                }
                Argument.IsDisplayed = false;
            }
        }

    }
}
