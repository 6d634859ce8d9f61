/*
 * Writes the channel's out point into the end coordinates of the current normal linear move. The X
 * component goes to the in-plane axis entry and the Y component to the normal-plane axis entry,
 * and each falls back to a cut-point radius entry when the axis entry is absent. Each value is
 * optionally shifted by the PCS zero and then sign-flipped for counterclockwise axes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{

    /// <summary>
    /// Provides implementation of Linear move function
    /// </summary>
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        private void ApplyLinearMove(InterpretationDataChannel fromDataChannel, InterpretationDataChannel toDataChannel, MachineDefinition machineDefinition,
            string inLinePlaneAxisName, string inNormalPlaneAxisName, string inCutPointRadiusName, string outCutPointRadiusName)
        {
            var normalLIneraMove = fromDataChannel.GetCurrentMove() as NormalLinearMove;
            var currentInPlaneAxis = fromDataChannel.GetCurrentAxisByName(inLinePlaneAxisName);
            var nextInPlaneAxis = fromDataChannel.GetCurrentAxisByName(inNormalPlaneAxisName);
            var currentInPlaneAxisDef = currentInPlaneAxis.Item2;
            var nextInPlaneAxisDef = nextInPlaneAxis.Item2;
            // A counterclockwise axis gets -1, so its written coordinate is negated; any other
            // axis keeps the sign.
            int inDirection = currentInPlaneAxisDef.IsDirectionCounterClock ? -1 : 1;
            int outDirection = nextInPlaneAxisDef.IsDirectionCounterClock ? -1 : 1;

            // When true, the out point is written unchanged; when false, the PCS zero is added to
            // it.
            var coordChanel = fromDataChannel.IsChannelMoveActive();

            // If the current move is not a NormalLinearMove, nothing is written.
            if (normalLIneraMove != null)
            {

                var param = normalLIneraMove.m_ComputedAxisValues.FirstOrDefault<KeyValuePair<string, FunctionParameter<double>>>
                (s => s.Key == inLinePlaneAxisName);

                // FirstOrDefault returns the default pair when no key matches, so equality with
                // the default means the axis has no entry.
                if (param.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    param = normalLIneraMove.m_ComputedAxisValues.FirstOrDefault<KeyValuePair<string, FunctionParameter<double>>>
        (s => s.Key == inCutPointRadiusName);
                    // For the radius fallback, the offset choice comes from this constant
                    // comparison instead of the channel state.
                    coordChanel = Constants.ChannelCodes.PhysicalSpace != 0;

                }
                if (!param.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    var endCoord = param.Value;
                    // Example: with the flag false, PCSZero.X 5, out point X 10 and a
                    // counterclockwise axis, the value becomes (5+10)*-1 = -15.
                    endCoord.Value = coordChanel ? fromDataChannel.m_OutPoint.X :
                        fromDataChannel.PCSZero.X + fromDataChannel.m_OutPoint.X;
                    endCoord.Value = endCoord.Value * inDirection;
                }

                // Reset, because the X fallback may have replaced the channel-state flag.
                coordChanel = fromDataChannel.IsChannelMoveActive();
                param = normalLIneraMove.m_ComputedAxisValues.FirstOrDefault<KeyValuePair<string, FunctionParameter<double>>>
                (s => s.Key == inNormalPlaneAxisName);
                if (param.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    param = normalLIneraMove.m_ComputedAxisValues.FirstOrDefault<KeyValuePair<string, FunctionParameter<double>>>
                        (s => s.Key == outCutPointRadiusName);
                    coordChanel = Constants.ChannelCodes.PhysicalSpace != 0;
                }
                if (!param.Equals(default(KeyValuePair<string, FunctionParameter<double>>)))
                {
                    var endCoord = param.Value;
                    endCoord.Value = coordChanel ? fromDataChannel.m_OutPoint.Y :
                        fromDataChannel.PCSZero.Y + fromDataChannel.m_OutPoint.Y;
                    // Same sign rule as for X, using the normal-plane axis direction.
                    endCoord.Value = endCoord.Value * outDirection;

                }
            }
        }
    }
}
