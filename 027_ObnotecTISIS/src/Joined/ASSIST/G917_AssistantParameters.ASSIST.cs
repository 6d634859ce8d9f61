// The G917 decentered polygoning assistant names the function parameters of its assistant parameters by the
// function's property names (AssistantParameters.TypeOfInterpolation ...), and its interpolation type values.
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G917_DecenteredMovementPolygoningAssistant
    {
        /// <summary>The values of the type of interpolation: by chords (0) or tangential (1).</summary>
        public static class ValueOfTypeOfInterpolation
        {
            public const string Chords = "0";
            public const string Tangential = "1";
        }
    }

    internal static class G917AssistantParameters
    {
        /// <summary>The function parameter of the assistant parameter built for the function's property of this name.</summary>
        internal static FunctionParameter ByProperty(ObservableCollection<AssistantParameter> _Parameters, string _PropertyName)
        {
            AssistantParameter parameter = _Parameters == null ? null : _Parameters.FirstOrDefault(p => p.LocalizableName == _PropertyName);
            return parameter != null ? parameter.Parameter : null;
        }

        extension(ObservableCollection<AssistantParameter> _Parameters)
        {
            public FunctionParameter TypeOfInterpolation { get { return ByProperty(_Parameters, "TypeOfInterpolation"); } }
            public FunctionParameter DwellTime { get { return ByProperty(_Parameters, "DwellTime"); } }
            public FunctionParameter AxisRotation { get { return ByProperty(_Parameters, "AxisRotation"); } }
            public FunctionParameter StageWidth_X { get { return ByProperty(_Parameters, "StageWidth_X"); } }
            public FunctionParameter StageLength_Y { get { return ByProperty(_Parameters, "StageLength_Y"); } }
            public FunctionParameter InterpolationValue { get { return ByProperty(_Parameters, "InterpolationValue"); } }
            public FunctionParameter N_Value { get { return ByProperty(_Parameters, "N_Value"); } }
        }
    }
}
