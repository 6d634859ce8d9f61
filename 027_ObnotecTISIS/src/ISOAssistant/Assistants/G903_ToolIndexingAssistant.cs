/*
 * Edits the parameters of a G903 tool-indexing function through the shared assistant base. The
 * constructor has the function register its parameters with this assistant and then computes
 * IsValid. Each later set or remove goes through the base movement helpers and recomputes IsValid
 * straight after, so the flag always matches the current parameter set. DisplayParameters picks a
 * whitespace display mode for the word of each of six parameters. When the revolver point is
 * visible, it rebinds two of them and forces one mode for all of them.
 */
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant for tool indexing for G903
    /// </summary>
    public partial class G903_ToolIndexingAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_ProgramEditor">The editor containing the program.</param>
        /// <param name="_Function">The function for editing parameters.</param>
        /// <param name="_Unit">The local unit.</param>
        /// <param name="_FeedMode">The feed mode.</param>
        public G903_ToolIndexingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) :
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Parameters must be registered before validation, because IsParametersValid checks
            // the set that ManageParameters produces.
            _Function.ManageParameters(this, _ProgramEditor);
            IsValid = IsParametersValid();
        }

        #endregion

        #region Set parameter methods

        /// <summary>
        /// Sets a parameter and its value.
        /// </summary>
        /// <param name="_Parameter">The parameter.</param>
        /// <param name="_Value">New parameter value.</param>
        /// <returns>True if parameter changed.</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // IsValid is recomputed even when the value did not change, and the helper's result is
            // returned unchanged.
            bool Result = SetMovementParameter(_Parameter, _Value);
            IsValid = IsParametersValid();
            return Result;
        }

        /// <summary>
        /// Removes a parameter.
        /// </summary>
        /// <param name="_Parameter">The parameter.</param>
        /// <returns>True if parameter exist.</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // As in SetParameter, validity is refreshed whether or not a parameter was actually
            // deleted.
            bool Result = DeleteMovementParameter(_Parameter);
            IsValid = IsParametersValid();
            return Result;
        }

        #endregion

        #region Process event methods

        /// <summary>
        /// Updates how the parameters are displayed.
        /// </summary>
        protected void DisplayParameters()
        {
            // Lookups compare against the enum member name as a string; FirstOrDefault yields null
            // when no parameter has that identifier and the first match when several do.
            AssistantParameter _RevolverPointParameter = Parameters.FirstOrDefault(e => e.Identifier == eIdentifier.RevolverPoint.ToString());
            AssistantParameter _ToolParameter = Parameters.FirstOrDefault(e => e.Identifier == eIdentifier.Tool.ToString());
            AssistantParameter _DecompOffsetParameter = Parameters.FirstOrDefault(e => e.Identifier == eIdentifier.DecompOffset.ToString());
            AssistantParameter _SpeedParameter = Parameters.FirstOrDefault(e => e.Identifier == eIdentifier.Speed.ToString());
            AssistantParameter _AdditionalOffsetXParameter = Parameters.FirstOrDefault(e => e.Identifier == eIdentifier.AdditionalOffsetX.ToString());
            AssistantParameter _OffsetPosParameter = Parameters.FirstOrDefault(e => e.Identifier == eIdentifier.OffsetPos.ToString());

            // The revolver point always uses Parameters mode, with no visibility check, unlike the
            // five below.
            SetWordVisible(_RevolverPointParameter, DisplayWhiteSpace.Parameters);
            // For each of the other five parameters, the rule is the same: Parameters mode if it
            // exists and is visible, otherwise ParametersAndValue. A hidden tool parameter
            // therefore gets ParametersAndValue.
            if (_ToolParameter != null && _ToolParameter.IsVisible)
                SetWordVisible(_ToolParameter, DisplayWhiteSpace.Parameters);
            else
                SetWordVisible(_ToolParameter, DisplayWhiteSpace.ParametersAndValue);
            if (_DecompOffsetParameter != null && _DecompOffsetParameter.IsVisible)
                SetWordVisible(_DecompOffsetParameter, DisplayWhiteSpace.Parameters);
            else
                SetWordVisible(_DecompOffsetParameter, DisplayWhiteSpace.ParametersAndValue);
            if (_SpeedParameter != null && _SpeedParameter.IsVisible)
                SetWordVisible(_SpeedParameter, DisplayWhiteSpace.Parameters);
            else
                SetWordVisible(_SpeedParameter, DisplayWhiteSpace.ParametersAndValue);
            if (_AdditionalOffsetXParameter != null && _AdditionalOffsetXParameter.IsVisible)
                SetWordVisible(_AdditionalOffsetXParameter, DisplayWhiteSpace.Parameters);
            else
                SetWordVisible(_AdditionalOffsetXParameter, DisplayWhiteSpace.ParametersAndValue);
            if (_OffsetPosParameter != null && _OffsetPosParameter.IsVisible)
                SetWordVisible(_OffsetPosParameter, DisplayWhiteSpace.Parameters);
            else
                SetWordVisible(_OffsetPosParameter, DisplayWhiteSpace.ParametersAndValue);

            // A visible revolver point overrides the choices above: all five parameters end up in
            // Parameters mode regardless of their own visibility.
            if (_RevolverPointParameter != null && _RevolverPointParameter.IsVisible)
            {
                // Tool and offset position words are rebound here, before their visibility is
                // reapplied.
                _ToolParameter.SetWordsParameter(CiEId);
                _OffsetPosParameter.SetWordsParameter(CstringIOAId);
                SetWordVisible(_ToolParameter, DisplayWhiteSpace.Parameters);
                SetWordVisible(_DecompOffsetParameter, DisplayWhiteSpace.Parameters);
                SetWordVisible(_SpeedParameter, DisplayWhiteSpace.Parameters);
                SetWordVisible(_AdditionalOffsetXParameter, DisplayWhiteSpace.Parameters);
                SetWordVisible(_OffsetPosParameter, DisplayWhiteSpace.Parameters);
            }
        }

        #endregion
    }
}
