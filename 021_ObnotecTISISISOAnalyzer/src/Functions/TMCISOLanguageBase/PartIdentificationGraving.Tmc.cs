using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Names the parts of PartIdentificationGraving read that none of them declares: the context it gives the
    /// functions it composes, the channel it engraves on, the axis letters, the digit macros and the delegates
    /// that read the results of the composed functions.
    /// </summary>
    public partial class PartIdentificationGraving
    {
        /// <summary>Axis letters of the engraving moves.</summary>
        private enum AxisType
        {
            X,
            Y,
            Z,
            C,
            E
        }

        /// <summary>Packed parameter letters of the engraving (not part of the source).</summary>
        private static class ExtendedData
        {
            /// <summary>Parameters whose letter is packed.</summary>
            internal enum Code
            {
                HoldSpecial
            }

            /// <summary>Letter of the parameter.</summary>
            internal static string GetCode(Code _Code)
            {
                throw new NotSupportedException("Packed parameter letter " + _Code + " is not available.");
            }
        }

        /// <summary>Channel the engraving runs on.</summary>
        private int Channel { get; set; }

        /// <summary>Context the engraving gives the functions it composes: the engraving function itself.</summary>
        private SimpleFunction GetContext()
        {
            return this;
        }

        /// <summary>Tool state of the channel being interpreted.</summary>
        private ActiveToolValue CurrentToolState(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel].ActiveTool;
        }

        /// <summary>
        /// Engraves one digit by calling the macro that draws it. The digit macros (their moves and packed
        /// coordinates) are not part of the source.
        /// </summary>
        private void CallGravingMacro(int _Digit, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("The engraving macro of digit " + _Digit + " is not available.");
        }

        /// <summary>
        /// Adds the moves that engrave one digit of a pass. The digit macros (their moves and packed
        /// coordinates) are not part of the source.
        /// </summary>
        private void AddAction(int _Digit, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("The engraving macro of digit " + _Digit + " is not available.");
        }

        internal sealed partial class DelegateCache
        {
            /// <summary>Shared instance the engraving reads the results of its composed functions through.</summary>
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal IEnumerable<ActionBlock> ResolveActionBlocks30(InterpreterResult result)
            {
                return result.ActionBlocks;
            }

            internal IEnumerable<ActionBlock> ResolveActionBlocks31(InterpreterResult result)
            {
                return result.ActionBlocks;
            }

            internal IEnumerable<ActionBlock> ResolveActionBlocks32(InterpreterResult result)
            {
                return result.ActionBlocks;
            }
        }
    }
}
