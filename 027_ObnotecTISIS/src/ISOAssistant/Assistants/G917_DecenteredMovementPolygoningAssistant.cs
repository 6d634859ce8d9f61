/*
 * Builds the G917 assistant: it gives the TypeOfInterpolation parameter a fixed list of two
 * localized choices, lets the base class initialize parameters from the function and program
 * editor, and then works out which parameters the user may edit. SetParameter and RemoveParameter
 * pass each change to the base class and then call DisplayParameters again, so the read-only flags
 * are recomputed after every edit. DisplayParameters sets these flags from the parameters'
 * IsOptional values. StageLength_Y depends on StageWidth_X, N_Value depends on InterpolationValue,
 * and the interpolation type can override several flags at the end.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.MetaData;
using Obnotec.ISIS.ISOAnalyzer.Method;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Localization = Obnotec.TISIS.Localization;
using MachineBackend.Parameter;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// G917 : Decentered movement polygoning assistant.
    /// </summary>
    public partial class G917_DecenteredMovementPolygoningAssistant : ISOAssistantBase
    {
        /// <summary>
        /// G917_DecenteredMovementPolygoning
        /// </summary>
        public G917_DecenteredMovementPolygoningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) :
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The list of choices is built only if the base class provides a TypeOfInterpolation
            // parameter. It replaces whatever Values that parameter already had.
            AssistantParameter TypeOfInterpolationParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.TypeOfInterpolation);
            if(TypeOfInterpolationParameter != null)
            {
                // The order in which entries are added sets the order of the choices: Chords
                // first, then Tangential. Each entry pairs a localized display text with the
                // constant that DisplayParameters compares against later.
                List<AssistantParameterValue> TypeOfInterpolationValues = new List<AssistantParameterValue>();
                AssistantParameterValue NewTypeOfInterpolation = new AssistantParameterValue();
                NewTypeOfInterpolation.DisplayValue = Localization.Resources.ValueOfTypeOfInterpolation_Chords;
                NewTypeOfInterpolation.Value = G917_DecenteredMovementPolygoningAssistant.ValueOfTypeOfInterpolation.Chords;
                TypeOfInterpolationValues.Add(NewTypeOfInterpolation);
                AssistantParameterValue NewTypeOfInterpolation1 = new AssistantParameterValue();
                NewTypeOfInterpolation1.DisplayValue = Localization.Resources.ValueOfTypeOfInterpolation_Tangential;
                NewTypeOfInterpolation1.Value = G917_DecenteredMovementPolygoningAssistant.ValueOfTypeOfInterpolation.Tangential;
                TypeOfInterpolationValues.Add(NewTypeOfInterpolation1);
                TypeOfInterpolationParameter.Values = TypeOfInterpolationValues;
            }
            // The Values list is set before InitializeParameters runs, and DisplayParameters runs
            // after it, so the first read-only flags are computed from the initialized parameters.
            InitializeParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// Set the parameter value
        /// With the parameters InterpolationValue and N_Value
        /// Both parameters are dependent one each other
        /// </summary>
        /// <param name="_Parameter"></param>
        /// <param name="_Value"></param>
        /// <returns></returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is returned unchanged, and the flags are refreshed whether or not
            // the value was accepted.
            bool ParameterSet = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return ParameterSet;
        }

        /// <summary>
        /// Remove entering of a parameter
        /// </summary>
        /// <param name="_Parameter">Parameter to remove</param>
        /// <returns>True if parameter is removed correctly otherwize false</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // As in SetParameter, the flags are recomputed after every removal attempt, whatever
            // the base result was.
            bool ParameterRemoved = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return ParameterRemoved;
        }

        /// <summary>
        /// Display the parameters
        /// </summary>
        protected void DisplayParameters()
        {
            // Each lookup takes the first parameter with the matching id. The rules below make
            // StageLength_Y follow StageWidth_X and N_Value follow InterpolationValue.
            AssistantParameter TypeOfInterpolationParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.TypeOfInterpolation);
            AssistantParameter DwellTimeParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.DwellTime);
            AssistantParameter AxisRotationParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.AxisRotation);
            AssistantParameter StageWidth_XParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.StageWidth_X);
            AssistantParameter StageLength_YParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.StageLength_Y);
            AssistantParameter InterpolationValueParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.InterpolationValue);
            AssistantParameter N_ValueParameter = Parameters.FirstOrDefault(p => p.Parameter == AssistantParameters.N_Value);

            // The interpolation type is made editable again on every call, so an earlier lock
            // never carries over.
            TypeOfInterpolationParameter.IsReadOnly = false;

            // Each of these blocks follows one pattern: an optional parameter becomes read-only,
            // and any other parameter becomes editable.
            if (DwellTimeParameter != null && DwellTimeParameter.IsOptional)
            {
                DwellTimeParameter.IsReadOnly = true;
            }
            else
            {
                DwellTimeParameter.IsReadOnly = false;
            }

            if (AxisRotationParameter != null && AxisRotationParameter.IsOptional)
            {
                AxisRotationParameter.IsReadOnly = true;
            }
            else
            {
                AxisRotationParameter.IsReadOnly = false;
            }

            if (StageWidth_XParameter != null && StageWidth_XParameter.IsOptional)
            {
                StageWidth_XParameter.IsReadOnly = true;
            }
            else
            {
                StageWidth_XParameter.IsReadOnly = false;
            }

            // Y is also locked when X is optional. For example, if X is optional and Y is not, Y
            // still ends up read-only.
            if (StageLength_YParameter != null && StageLength_YParameter.IsOptional)
            {
                StageLength_YParameter.IsReadOnly = true;
            }
            else if (StageWidth_XParameter != null && StageWidth_XParameter.IsOptional)
            {
                StageLength_YParameter.IsReadOnly = true;
            }
            else
            {
                StageLength_YParameter.IsReadOnly = false;
            }

            if (InterpolationValueParameter != null && InterpolationValueParameter.IsOptional)
            {
                InterpolationValueParameter.IsReadOnly = true;
            }
            else
            {
                InterpolationValueParameter.IsReadOnly = false;
            }

            // N_Value follows the same rule as the stage length: it is locked if it is optional
            // itself or if InterpolationValue is optional.
            if (N_ValueParameter != null && N_ValueParameter.IsOptional)
            {
                N_ValueParameter.IsReadOnly = true;
            }
            else if (InterpolationValueParameter != null && InterpolationValueParameter.IsOptional)
            {
                N_ValueParameter.IsReadOnly = true;
            }
            else
            {
                N_ValueParameter.IsReadOnly = false;
            }

            // This block runs last, so it overrides the earlier results. AxisRotation and
            // StageWidth_X become editable even when optional, and InterpolationValue becomes
            // read-only. StageLength_Y and N_Value keep the flags already computed from the
            // earlier state.
            if (TypeOfInterpolationParameter != null && TypeOfInterpolationParameter.IsOptional)
            {
                AxisRotationParameter.IsReadOnly = false;
                StageWidth_XParameter.IsReadOnly = false;
                InterpolationValueParameter.IsReadOnly = true;

                // The string form of the selected value is compared with the two constants. Chords
                // locks the dwell time, and Tangential unlocks it. Any other value leaves the
                // dwell time flag from the earlier check.
                if (TypeOfInterpolationParameter.AssistantParameterValue.ToString() == ValueOfTypeOfInterpolation.Chords)
                {
                    DwellTimeParameter.IsReadOnly = true;
                }
                else if (TypeOfInterpolationParameter.AssistantParameterValue.ToString() == ValueOfTypeOfInterpolation.Tangential)
                {
                    DwellTimeParameter.IsReadOnly = false;
                    // Clearing IsOptional changes the state read by the next DisplayParameters
                    // call, so the dwell time check near the top will then leave it editable.
                    DwellTimeParameter.IsOptional = false;
                }
            }
        }
    }
}
