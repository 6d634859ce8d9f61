/*
 * Builds the editing assistant for the G989 function: it fills the parameter list at construction,
 * supplies fixed choice lists for the parameters named P, L, Z, F and M, and decides which
 * parameters are shown. Visibility is recomputed by DisplayParameters at the end of construction
 * and after every set or remove. This keeps it in step with the values entered. D and T hide each
 * other when only one is filled. The value of L decides whether Z or M is the one that may be
 * hidden.
 */
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data.Bases;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAssistant.Bases;
using Obnotec.ISIS.ISOAnalyzer.Data.GCodes;
using Obnotec.ISIS.ISOAnalyzer.Data.Tools;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Axes;
using Obnotec.ISIS.ISOAnalyzer.Data.Lines;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Actions;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G989_IdentificationPartAssistant : ISOAssistantBase
    {
        public G989_IdentificationPartAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
                                                : base( _Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The base parameters are added first, then the condition groups and the numerical
            // fields, each extending the same Parameters collection.
            AddDefaultParameters();

            AddStandardConditions();

            AddMachineConditions();

            AddWaitingConditions();

            AddChannelsConditions();

            AddNumericalParameterFields(this, _Function, _ProgramEditor);

            // Runs last so that its lookups by name see the complete parameter list built by the
            // calls above.
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base class applies the value first, so the visibility pass below reads the new
            // state; the base result is passed back unchanged.
            bool _Result = base.SetParameter(_Parameter, _Value);

            // Any new value can hide or reveal a counterpart parameter, for example filling D can
            // collapse an empty T.
            DisplayParameters();

            return _Result;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool _Result = base.RemoveParameter(_Parameter);

            // Clearing a value can make a hidden counterpart visible again, so visibility is
            // recomputed after the removal.
            DisplayParameters();

            return _Result;
        }

        #region Data type
        protected void SetDataType()
        {
            // Does nothing when no parameter named P exists; otherwise its whole Values list is
            // replaced, not merged.
            AssistantParameter _Parameter_Data_Type = Parameters.FirstOrDefault(P => P.Name == "P");
            if (_Parameter_Data_Type != null)
            {
                _Parameter_Data_Type.Values = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue( Parameters_Library.G989_P_DATA_TYPE_TOOL, Parameters_Library.G989_P_DATA_TYPE_TOOL_VALUE ),
                    new AssistantParameterValue( Parameters_Library.G989_P_DATA_TYPE_PART, Parameters_Library.G989_P_DATA_TYPE_PART_VALUE  ),
                };
            }
        }
        #endregion

        #region Graving Type

        protected void SetGravingType()
        {
            // Replaces the choice list of parameter L with three entries; L's chosen value is what
            // DisplayParameters later compares against the no-traverse value.
            AssistantParameter _Parameter_Graving_Type = Parameters.FirstOrDefault(P => P.Name == "L");
            if (_Parameter_Graving_Type != null)
            {
                _Parameter_Graving_Type.Values = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue( Parameters_Library.G989_P_GRAVING_TYPE_NO_TRAVERSE, Parameters_Library.G989_P_GRAVING_TYPE_NO_TRAVERSE_VALUE ),
                    new AssistantParameterValue( Parameters_Library.G989_P_GRAVING_TYPE_CUTTING, Parameters_Library.G989_P_GRAVING_TYPE_CUTTING_VALUE  ),
                    new AssistantParameterValue( Parameters_Library.G989_P_GRAVING_TYPE_PUNCHING, Parameters_Library.G989_P_GRAVING_TYPE_PUNCHING_VALUE  ),
                };
            }
        }
        #endregion

        #region Number Direction
        protected void SetNumberDirection()
        {
            AssistantParameter _Parameter_Number_Direction = Parameters.FirstOrDefault(P => P.Name == "Z");
            if (_Parameter_Number_Direction != null)
            {
                _Parameter_Number_Direction.Values = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue( Parameters_Library.G989_Z_DIRECTION_NO, Parameters_Library.G989_Z_DIRECTION_NO_VALUE ),
                    new AssistantParameterValue( Parameters_Library.G989_Z_DIRECTION_INCREASING, Parameters_Library.G989_Z_DIRECTION_INCREASING_VALUE  ),
                    new AssistantParameterValue( Parameters_Library.G989_Z_DIRECTION_DECREASING, Parameters_Library.G989_Z_DIRECTION_DECREASING_VALUE  ),
                };
            }
        }
        #endregion

        #region Mirror Mode
        protected void SetMirrorMode()
        {
            AssistantParameter _Parameter_Mirror_Mode = Parameters.FirstOrDefault(P => P.Name == "F");
            if (_Parameter_Mirror_Mode != null)
            {
                // Unlike the P, L and Z lists, this list starts with an entry whose label and
                // value are both empty strings.
                _Parameter_Mirror_Mode.Values = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue( "", "" ),
                    new AssistantParameterValue( Parameters_Library.G989_F_MIRROR_DIRECT, Parameters_Library.G989_F_MIRROR_DIRECT_VALUE ),
                    new AssistantParameterValue( Parameters_Library.G989_F_MIRROR_MIRRORED, Parameters_Library.G989_F_MIRROR_MIRRORED_VALUE  ),
                };
            }
        }
        #endregion 

        #region Modulo
        protected void SetMachiningMode()
        {
            AssistantParameter _Parameter_Machining_Mode = Parameters.FirstOrDefault(P => P.Name == "M");
            if (_Parameter_Machining_Mode != null)
            {
                // Also starts with an entry whose label and value are both empty strings, ahead of
                // the normal and modulo choices.
                _Parameter_Machining_Mode.Values = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue( "", "" ),
                    new AssistantParameterValue( Parameters_Library.G989_M_MACHINING_MODE_NORMAL, Parameters_Library.G989_M_MACHINING_MODE_NORMAL_VALUE ),
                    new AssistantParameterValue( Parameters_Library.G989_M_MACHINING_MODE_MODULO, Parameters_Library.G989_M_MACHINING_MODE_MODULO_VALUE  ),
                };
            }
        }
        #endregion

        /// <summary>
        /// Keeps D and T as alternatives and lets L choose between Z and M. Whichever of a pair is
        /// empty is collapsed only when its partner holds a value.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter _Argument_D = Parameters.FirstOrDefault(P => P.Name == "D");
            AssistantParameter _Argument_T = Parameters.FirstOrDefault(P => P.Name == "T");
            AssistantParameter _Argument_L = Parameters.FirstOrDefault(P => P.Name == "L");
            AssistantParameter _Argument_Z = Parameters.FirstOrDefault(P => P.Name == "Z");
            AssistantParameter _Argument_M = Parameters.FirstOrDefault(P => P.Name == "M");

            // Example: with D = 3 and T empty, T is collapsed; with D empty, T is always visible
            // whatever it holds.
            if (_Argument_D != null && _Argument_D.HasValue)
            {
                DisplayArgumentOnlyIfPresent(_Argument_T);
            }
            else
            {
                _Argument_T.Visibility = System.Windows.Visibility.Visible;
            }

            // The mirror of the D check: T filled and D empty collapses D, and when both hold
            // values both stay visible.
            if (_Argument_T != null && _Argument_T.HasValue)
            {
                DisplayArgumentOnlyIfPresent(_Argument_D);
            }
            else
            {
                _Argument_D.Visibility = System.Windows.Visibility.Visible;
            }

            if (_Argument_L != null && _Argument_L.HasValue)
            {
                // The match is by text, since the stored value is converted with ToString before
                // being compared with the library constant.
                if (_Argument_L.Value.ToString() == Parameters_Library.G989_P_GRAVING_TYPE_NO_TRAVERSE_VALUE)
                {
                    // With no traverse, an empty Z is collapsed while M is forced visible; any
                    // other L value does the reverse.
                    DisplayArgumentOnlyIfPresent(_Argument_Z);
                    _Argument_M.Visibility = System.Windows.Visibility.Visible;
                    // Returning early means the two lines at the end only run when L has no value.
                    return;
                }
                else
                {
                    DisplayArgumentOnlyIfPresent(_Argument_M);
                    _Argument_Z.Visibility = System.Windows.Visibility.Visible;
                    return;
                }
            }

            // With L unset, neither Z nor M is restricted, so both are shown.
            _Argument_Z.Visibility = System.Windows.Visibility.Visible;
            _Argument_M.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// A parameter that already holds a value stays visible even when its partner would
        /// otherwise hide it, so the entered value can still be seen and cleared.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter _Argument)
        {
            if (_Argument != null)
            {
                if (_Argument.HasValue)
                {
                    _Argument.Visibility = System.Windows.Visibility.Visible;
                    return;
                }
            }
            // Reached when the parameter has no value; it is collapsed rather than left in its
            // previous state.
            _Argument.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
