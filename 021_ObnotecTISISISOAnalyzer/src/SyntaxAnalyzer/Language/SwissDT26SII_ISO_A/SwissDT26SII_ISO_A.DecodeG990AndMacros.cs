namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A;
    using Singletons;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Language for working with ISO Fanuc type A.
    /// </summary>
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Translates original syntax code elements to a list of <see cref="IInterpretableFunction"/> elements
        /// </summary>
        /// <param name="_Function">Function to process</param>
        /// <param name="_SyntaxCodeElements">list of original syntax code elements to interpret</param>
        /// <param name="_ProgramContext">Program working context</param>
        public void DecodeG990Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function passed in is not an
            // InputOutputStateReading, so this decoder must only be registered for functions of
            // that type.
            TMCISOLanguageBase.InputOutputStateReading currentFunction =
                (TMCISOLanguageBase.InputOutputStateReading)_Function;

            // Every key in the map is visited, but only the five listed keys set anything; any
            // other key is passed over without error.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in _SyntaxCodeElements)
            {
                if (pair.Key.Equals(Resources.Interpreter.SWISS_MOVE_TRANSMIT_CHSPINDLE_TO_TURRET))
                {
                    // Only the first element of each list is read; any further elements given for
                    // the same key are ignored.
                    currentFunction.MoveChuckStopper =
                        this.GetFunctionParameter<int>(pair.Key, pair.Value.First().ToString());
                    // The changed flag comes from the element itself rather than from the parsed
                    // value, so a parameter that is present but carries no serialized number is
                    // still replaced by its default below.
                    currentFunction.MoveChuckStopperChanged = pair.Value.First().HasSerializedLongNumber();
                }
                else if (pair.Key.Equals(Resources.Interpreter.SWISS_MOVE_TRANSMIT_CHSPINDLE_WITH_TURRET))
                {
                    currentFunction.MoveProgram =
                        this.GetFunctionParameter<int>(pair.Key, pair.Value.First().ToString());
                    currentFunction.MoveProgramChanged = pair.Value.First().HasSerializedLongNumber();
                }
                else if (pair.Key.Equals(Resources.Interpreter.SWISS_CLAMP_NEW_CHSPINDLE_DIR_OF_ROTATION))
                {
                    currentFunction.NewSpindle =
                        this.GetFunctionParameter<int>(pair.Key, pair.Value.First().ToString());
                    currentFunction.NewSpindleChanged = pair.Value.First().HasSerializedLongNumber();
                }
                else if (pair.Key.Equals(Resources.Interpreter.SWISS_SPINDLE_H))
                {
                    // The angular positions are read as double while the three values above are
                    // read as int.
                    currentFunction.SpindleH =
                        this.GetFunctionParameter<double>(pair.Key, pair.Value.First().ToString());
                    currentFunction.SpindleHChanged = pair.Value.First().HasSerializedLongNumber();
                }
                else if (pair.Key.Equals(Resources.Interpreter.SWISS_SPINDLE_V))
                {
                    currentFunction.SpindleV =
                        this.GetFunctionParameter<double>(pair.Key, pair.Value.First().ToString());
                    currentFunction.SpindleVChanged = pair.Value.First().HasSerializedLongNumber();
                }
            }

            // Defaults are applied only after the whole map has been read, so a value given in the
            // program always wins over its default no matter where its key appears in the map.
            if (currentFunction.MoveChuckStopperChanged == false)
            {
                currentFunction.MoveChuckStopper = DefaultValues.M754_MOVE_CHUCK_STOPPER;
            }

            if (currentFunction.MoveProgramChanged == false)
            {
                currentFunction.MoveProgram = DefaultValues.M757_MOVE_PROGRAM;
            }

            if (currentFunction.NewSpindleChanged == false)
            {
                currentFunction.NewSpindle = DefaultValues.M758_NEW_SPINDLE_POSITION;
            }

            // The angular positions H and V each fall back to their own default independently, so
            // giving only one of them leaves the other at its default.
            if (currentFunction.SpindleHChanged == false)
            {
                currentFunction.SpindleH = DefaultValues.H19_ANGULAR_POSITION;
            }

            if (currentFunction.SpindleVChanged == false)
            {
                currentFunction.SpindleV = DefaultValues.V19_ANGULAR_POSITION;
            }
        }

        /// <summary>
        /// Translates original syntax code elements to a list of <see cref="IInterpretableFunction"/> elements
        /// </summary>
        /// <param name="_Function">Function to process</param>
        /// <param name="_SyntaxCodeElements">list of original syntax code elements to interpret</param>
        /// <param name="_ProgramContext">Program working context</param>
        public void DecodeG940C1Funtion(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast fails unless the function is a PreparingCuttingChannel1; the stored integer
            // read here is the only input, and the syntax elements and program context are not
            // used.
            Umber.WritePreparingChannelOne((Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingCuttingChannel1)_Function, EmbeddedDataReader.ReadInt32(52472));
        }

        /// <summary>
        /// Translates original syntax code elements to a list of <see cref="IInterpretableFunction"/> elements
        /// </summary>
        /// <param name="_Function">Function to process</param>
        /// <param name="_SyntaxCodeElements">list of original syntax code elements to interpret</param>
        /// <param name="_ProgramContext">Program working context</param>
        public void DecodeG940C2Funtion(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same pattern as channel one, but the cast needs a PreparingCuttingChannel2 and a
            // different stored integer is read.
            InstanceHolder0384.WritePreparingChannelTwo((Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingCuttingChannel2)_Function, EmbeddedDataReader.ReadInt32(52476));
        }

        /// <summary>
        /// Translates original syntax code elements to a list of <see cref="IInterpretableFunction"/> elements
        /// </summary>
        /// <param name="_Function">Function to process</param>
        /// <param name="_SyntaxCodeElements">list of original syntax code elements to interpret</param>
        /// <param name="_ProgramContext">Program working context</param>
        public void DecodeG942C2Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast needs a BarFeedAndCuttingChannel2; none of the program's parameters affect
            // the result, only the stored integer read here.
            InstanceHolder0525.WriteBarFeedChannelTwo((Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.BarFeedAndCuttingChannel2)_Function, EmbeddedDataReader.ReadInt32(52480));
        }

        /// <summary>
        /// Translates original syntax code elements to a list of <see cref="IInterpretableFunction"/> elements
        /// </summary>
        /// <param name="_Function">Function to process</param>
        /// <param name="_SyntaxCodeElements">list of original syntax code elements to interpret</param>
        /// <param name="_ProgramContext">Program working context</param>
        public void DecodeG915Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast needs a CalculateShifting; the shifting value depends only on the stored
            // integer read here, not on the syntax elements given.
            BothHolder66.CalculateShiftingValue((Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.CalculateShifting)_Function, EmbeddedDataReader.ReadInt32(52484));
        }
    }
}
