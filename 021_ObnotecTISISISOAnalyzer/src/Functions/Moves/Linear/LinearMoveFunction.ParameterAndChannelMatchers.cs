/*
 * Supplies bool predicates over key-value pairs: the argument-class methods compare a parameter's
 * key with a stored parameter name, and the channel context compares a channel's integer key with
 * a value derived from one of its two general-data fields.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// Provides an absract linear move function class.
    /// </summary>
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        private sealed partial class LinearMoveArguments
        {
            /// <summary>
            /// The key is read through Singletons.Holder68.GetKey by reference and compared with
            /// FirstParameterName by Singletons.InstanceHolder992.AreEqual.
            /// </summary>
            internal bool MatchesFirstParameter(KeyValuePair<string, FunctionParameter<double>> parameter)
            {
                return Singletons.InstanceHolder992.AreEqual(Singletons.Holder68.GetKey(ref parameter), FirstParameterName);
            }

            internal bool MatchesSecondParameter(KeyValuePair<string, FunctionParameter<double>> parameter)
            {
                return Singletons.InstanceHolder992.AreEqual(Singletons.Holder68.GetKey(ref parameter), SecondParameterName);
            }

            internal bool MatchesThirdParameter(KeyValuePair<string, FunctionParameter<double>> parameter)
            {
                // The key is matched against FourthName.
                return Singletons.InstanceHolder992.AreEqual(Singletons.Holder68.GetKey(ref parameter), FourthName);
            }
        }

        /// <summary>
        /// Both general-data fields are public and read at call time, so they must be assigned
        /// before either matcher runs.
        /// </summary>
        private sealed class ChannelMatchContext2
        {
            public InterpretationDataGeneral FirstGeneralData;
            public InterpretationDataGeneral SecondGeneralData;

            internal bool MatchesFirstChannel(KeyValuePair<int, InterpretationDataChannel> channel)
            {
                // Uses integer equality between the channel key and
                // Singletons.Sentinel5.SelectSpindle applied to FirstGeneralData.
                return Singletons.InstanceHolder353.GetKey(ref channel) == Singletons.Sentinel5.SelectSpindle(FirstGeneralData);
            }

            internal bool MatchesSecondChannel(KeyValuePair<int, InterpretationDataChannel> channel)
            {
                return Singletons.InstanceHolder353.GetKey(ref channel) == Singletons.Sentinel5.SelectSpindle(SecondGeneralData);
            }
        }
    }
}
