// Helpers the assistants call on ISOAssistantBase under names their base does not hold, written from their
// callers: each forwards to the base member that does the work. Beside them the small tables the assistants
// name: kinematic choices and parameter names read by their enum names (ToString), and the texts of the
// decentered polygoning function (not part of the source: reading one throws NotSupportedException).
using System;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>Reads the parameters of the function into the assistant (as Init).</summary>
        protected void InitializeParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>The parameter exists and has a value or must be given.</summary>
        protected bool IsArgumentPresentOrRequired(AssistantParameter _Parameter)
        {
            return _Parameter != null && (_Parameter.HasValue || !_Parameter.IsOptional);
        }

        /// <summary>Sets the value of the parameter when the parameter exists.</summary>
        protected void IfAssignedParameterSetValue(AssistantParameter _Parameter, object _Value)
        {
            if (_Parameter != null)
            {
                SetParameter(_Parameter, _Value);
            }
        }

        /// <summary>Removes the parameter from the function when it exists.</summary>
        protected void TakeOff(AssistantParameter _Parameter)
        {
            if (_Parameter != null)
            {
                RemoveParameter(_Parameter);
            }
        }

        /// <summary>The parameter exists and has the name.</summary>
        protected bool IsParameter(AssistantParameter _Parameter, string _Name)
        {
            return _Parameter != null && _Parameter.Name == _Name;
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>The kinematic choices of the decentered polygoning (their names are the programmed values).</summary>
    internal enum KinematicValue
    {
        ConcentricPolygon,
        CircumscribedPolygon,
        Inside,
        Outside
    }

    /// <summary>The names of the element parameters the variable initialization assistants look up.</summary>
    internal enum EnumParName
    {
        GUIDEBUSH,
        EXTRACTORTYPE
    }

    internal static class DecenteredMovementPolygoningXYZCFunction
    {
        internal static string StrDepthDisplay { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrDepthDisplay is not available."); } }
        internal static string StrHeight { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrHeight is not available."); } }
        internal static string StrHeightDisplay { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrHeightDisplay is not available."); } }
        internal static string StrKinematicTypeXYZC { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrKinematicTypeXYZC is not available."); } }
        internal static string StrKinematicXYZC { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZC is not available."); } }
        internal static string StrKinematicXYZCCircumscribed { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCCircumscribed is not available."); } }
        internal static string StrKinematicXYZCConcentric { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCConcentric is not available."); } }
        internal static string StrKinematicXYZCInside { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCInside is not available."); } }
        internal static string StrKinematicXYZCOutside { get { throw new NotSupportedException("Text DecenteredMovementPolygoningXYZCFunction.StrKinematicXYZCOutside is not available."); } }
    }
}
