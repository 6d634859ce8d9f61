/*
 * Forwards interpreter results and channel entries to shared holder members. Every ActionBlocks
 * method hands its result to InstanceHolder1183, every Errors method to SelfHolder0892 and every
 * ErrorsAlt method to InstanceHolder0286. ChannelFilter keeps interpretation data assigned by its
 * user and tests channel entries against the spindle that data selects.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    using System.Collections.Generic;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    public partial class PartIdentificationGraving : SimpleFunction
    {
        internal sealed partial class DelegateCache
        {
            /// <summary>
            /// The seven ActionBlocks methods share one body, so any change to how action blocks
            /// are drawn from a result belongs in InstanceHolder1183 rather than in these wrappers.
            /// </summary>
            internal IEnumerable<ActionBlock> ActionBlocksOne(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<ActionBlock> ActionBlocksTwo(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            /// <summary>
            /// Errors and ErrorsAlt methods have the same signature but read from different
            /// holders, so swapping one for the other changes which source of exceptions a caller
            /// gets.
            /// </summary>
            internal IEnumerable<InterpreterException> ErrorsOne(InterpreterResult result)
            {
                return SelfHolder0892.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<InterpreterException> ErrorsAltOne(InterpreterResult result)
            {
                return InstanceHolder0286.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<ActionBlock> ActionBlocksThree(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<InterpreterException> ErrorsTwo(InterpreterResult result)
            {
                return SelfHolder0892.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<InterpreterException> ErrorsAltTwo(InterpreterResult result)
            {
                return InstanceHolder0286.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<ActionBlock> ActionBlocksFour(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<ActionBlock> ActionBlocksFive(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<ActionBlock> ActionBlocksSix(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<ActionBlock> ActionBlocksSeven(InterpreterResult result)
            {
                return InstanceHolder1183.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<InterpreterException> ErrorsThree(InterpreterResult result)
            {
                return SelfHolder0892.cf6634c085baac62efd032da7b280bcf7(result);
            }

            internal IEnumerable<InterpreterException> ErrorsAltThree(InterpreterResult result)
            {
                return InstanceHolder0286.cf6634c085baac62efd032da7b280bcf7(result);
            }
        }

        /// <summary>
        /// InterpretationData is a public field with no initializer, so it must be assigned before
        /// MatchesChannel is called, because the spindle compared against is computed from it.
        /// </summary>
        private sealed class ChannelFilter
        {
            public InterpretationDataGeneral InterpretationData;

            internal bool MatchesChannel(KeyValuePair<int, Channel> channelEntry)
            {
                // The pair is a struct taken by value, so the ref passed to Cinder2.GetValueRef
                // points at this method's own copy, not the caller's entry. SelectSpindle is
                // evaluated again on every call, so changing InterpretationData between calls
                // changes which channels match.
                return SpriteHolder.cf6634c085baac62efd032da7b280bcf7(ChannelValue.cf6634c085baac62efd032da7b280bcf7(Cinder2.GetValueRef(ref channelEntry))) == Sentinel5.SelectSpindle(InterpretationData);
            }
        }
    }
}
