using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// The chamfer of the C word as the linear move decoder (ISOLanguageBase.LinearMoveAndPlaneFunctions.cs) names it: the move's linear chamfer value
    /// (<see cref="NormalLinearMove.LinearChamferValue"/>). An extension, so that inside the move "Chamfer" still names the
    /// chamfer computation type.
    /// </summary>
    public static class NormalLinearMoveChamfer
    {
        extension(NormalLinearMove _Move)
        {
            public FunctionParameter<double> Chamfer
            {
                get { return _Move.LinearChamferValue; }
                set { _Move.LinearChamferValue = value; }
            }
        }
    }
}
