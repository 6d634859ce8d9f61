/*
 * Configures one ISO dialect on top of ISOLanguageBase. It seeds the variable tables in a
 * VariableSettings object and builds per-channel tables that map G and M code numbers to
 * interpretable function objects. It also registers decoders that fill those objects from parsed
 * code elements. Most decode overrides run the base decoding first and then zero one field, so
 * that order must stay. InitProgramVariables runs in two passes over the same program range, and
 * the second pass reads the per-program dictionaries the first pass stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOFanucTypeA : ISOLanguageBase
    {
        /// <summary>
        /// Passes the channel count and feature set straight to the base constructor; nothing else
        /// is set up here.
        /// </summary>
        protected ISOFanucTypeA(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features) {}

        /// <summary>
        /// Fills _Variables in place, and _Unit is not read. For each program from the start number
        /// up to nbMProgram, six number ranges are created and stored twice: in the flat
        /// DoubleProgramArgumentVariables table under a program-offset index, and in a per-program
        /// dictionary keyed by the bare number. The main-program range and a second pass of
        /// statement variables follow.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // Start, step and range bounds are read as integers from embedded data at fixed
            // offsets. If the start exceeds nbMProgram, no per-program dictionaries are made and
            // the second pass only creates fresh ones.
            for (int programNumber = EmbeddedDataReader.ReadInt32(18688); programNumber <= nbMProgram; programNumber += EmbeddedDataReader.ReadInt32(18860))
            {
                // Collects this program's locals under their bare numbers; it becomes the
                // ProgramLocalVariables entry at the end of the iteration.
                Dictionary<int, VariableValue> programVariables = new Dictionary<int, VariableValue>();

                // All six range loops have the same shape, each with its own start, end, step,
                // index factor and default value. The bound is re-read on every test, and a start
                // past the end skips the range.
                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18692); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18716); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18712))
                {
                    // Built from the local number, an index of programNumber times a factor plus
                    // the number, and a default double. Example: with a factor of 100, number 5 of
                    // program 3 gets index 305.
                    VariableValue tmpVariable = new DoubleVariable(tmpVariableNbr, programNumber * EmbeddedDataReader.ReadInt32(18696) + tmpVariableNbr, EmbeddedDataReader.ReadDouble(18700));

                    // Assigning through the indexer replaces any earlier variable stored at the
                    // same flat index rather than failing.
                    _Variables.DoubleProgramArgumentVariables[programNumber * EmbeddedDataReader.ReadInt32(18708) + tmpVariableNbr] = tmpVariable;
                    // Dictionary.Add throws ArgumentException when a number is already present, so
                    // the six ranges must not share a number within one program.
                    programVariables.Add(tmpVariableNbr, tmpVariable);
                }

                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18720); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18744); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18740))
                {
                    VariableValue tmpVariable = new DoubleVariable(tmpVariableNbr, programNumber * EmbeddedDataReader.ReadInt32(18724) + tmpVariableNbr, EmbeddedDataReader.ReadDouble(18728));

                    _Variables.DoubleProgramArgumentVariables[programNumber * EmbeddedDataReader.ReadInt32(18736) + tmpVariableNbr] = tmpVariable;
                    programVariables.Add(tmpVariableNbr, tmpVariable);
                }

                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18748); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18772); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18768))
                {
                    VariableValue tmpVariable = new DoubleVariable(tmpVariableNbr, programNumber * EmbeddedDataReader.ReadInt32(18752) + tmpVariableNbr, EmbeddedDataReader.ReadDouble(18756));

                    _Variables.DoubleProgramArgumentVariables[programNumber * EmbeddedDataReader.ReadInt32(18764) + tmpVariableNbr] = tmpVariable;
                    programVariables.Add(tmpVariableNbr, tmpVariable);
                }

                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18776); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18800); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18796))
                {
                    VariableValue tmpVariable = new DoubleVariable(tmpVariableNbr, programNumber * EmbeddedDataReader.ReadInt32(18780) + tmpVariableNbr, EmbeddedDataReader.ReadDouble(18784));

                    _Variables.DoubleProgramArgumentVariables[programNumber * EmbeddedDataReader.ReadInt32(18792) + tmpVariableNbr] = tmpVariable;
                    programVariables.Add(tmpVariableNbr, tmpVariable);
                }

                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18804); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18828); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18824))
                {
                    VariableValue tmpVariable = new DoubleVariable(tmpVariableNbr, programNumber * EmbeddedDataReader.ReadInt32(18808) + tmpVariableNbr, EmbeddedDataReader.ReadDouble(18812));

                    _Variables.DoubleProgramArgumentVariables[programNumber * EmbeddedDataReader.ReadInt32(18820) + tmpVariableNbr] = tmpVariable;
                    programVariables.Add(tmpVariableNbr, tmpVariable);
                }

                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18832); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18856); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18852))
                {
                    VariableValue tmpVariable = new DoubleVariable(tmpVariableNbr, programNumber * EmbeddedDataReader.ReadInt32(18836) + tmpVariableNbr, EmbeddedDataReader.ReadDouble(18840));

                    _Variables.DoubleProgramArgumentVariables[programNumber * EmbeddedDataReader.ReadInt32(18848) + tmpVariableNbr] = tmpVariable;
                    programVariables.Add(tmpVariableNbr, tmpVariable);
                }

                // Replaces whatever dictionary was stored for this program, so repeated calls
                // start each program's locals afresh.
                _Variables.ProgramLocalVariables[programNumber] = programVariables;
            }

            //Main programs


            for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18864); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18880); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18876))
            {
                // Main-program arguments are keyed by the bare number with no program offset. They
                // use the two-argument DoubleVariable constructor, which takes only a number and a
                // default value.
                _Variables.DoubleProgramArgumentVariables[tmpVariableNbr] = new DoubleVariable(tmpVariableNbr, EmbeddedDataReader.ReadDouble(18868));
            }

            //The statements (SS, NB, EX, NO, EM) are coded as if they were arguments of the main/sub program
            for (int programNumber = EmbeddedDataReader.ReadInt32(18884); programNumber <= nbMProgram; programNumber += EmbeddedDataReader.ReadInt32(18996))
            {
                // The second pass must follow the first. When a dictionary already exists for the
                // program, entries are overwritten through the indexer, replacing variables the
                // first pass may have placed at the same numbers.
                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18888); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18912); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18908))
                {
                    if (_Variables.ProgramLocalVariables.ContainsKey(programNumber))
                    {
                        // This replaces only the ProgramLocalVariables entry. A variable stored
                        // for the same number in DoubleProgramArgumentVariables stays the older
                        // object.
                        _Variables.ProgramLocalVariables[programNumber][tmpVariableNbr] = new DoubleVariable(tmpVariableNbr, EmbeddedDataReader.ReadDouble(18892));
                    }
                    else
                    {
                        // Only the first number of the range reaches this branch when no
                        // dictionary exists. Once it is stored, later numbers see ContainsKey as
                        // true and take the branch above. For example, numbers 10, 11 and 12
                        // create the dictionary at 10 and add 11 and 12 to it.
                        Dictionary<int, VariableValue> programVariables = new Dictionary<int, VariableValue>
                    {
                        {tmpVariableNbr, new DoubleVariable(tmpVariableNbr, EmbeddedDataReader.ReadDouble(18900))}
                    };

                        _Variables.ProgramLocalVariables[programNumber] = programVariables;
                    }
                }

                // Unlike the neighbouring loops, this range only writes into an existing
                // dictionary. The loop before it always creates one when its range is not empty.
                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18916); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18932); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18928))
                {
                    if (_Variables.ProgramLocalVariables.ContainsKey(programNumber))
                    {
                        _Variables.ProgramLocalVariables[programNumber][tmpVariableNbr] = new DoubleVariable(tmpVariableNbr, EmbeddedDataReader.ReadDouble(18920));
                    }
                }

                // Writes into DoubleMainArgumentVariables keyed by program number, which is a
                // separate table from ProgramLocalVariables. It uses the same
                // create-on-first-number pattern.
                for (int tmpVariableNbr = EmbeddedDataReader.ReadInt32(18936); tmpVariableNbr <= EmbeddedDataReader.ReadInt32(18960); tmpVariableNbr = tmpVariableNbr + EmbeddedDataReader.ReadInt32(18956))
                {
                    if (_Variables.DoubleMainArgumentVariables.ContainsKey(programNumber))
                    {
                        _Variables.DoubleMainArgumentVariables[programNumber][tmpVariableNbr] = new DoubleVariable(tmpVariableNbr, EmbeddedDataReader.ReadDouble(18940));
                    }
                    else
                    {
                        Dictionary<int, VariableValue> programVariables = new Dictionary<int, VariableValue>
                    {
                        {tmpVariableNbr, new DoubleVariable(tmpVariableNbr, EmbeddedDataReader.ReadDouble(18948))}
                    };

                        // Stores the new single-entry dictionary. Later numbers in this range then
                        // reach the ContainsKey branch and are added to it.
                        _Variables.DoubleMainArgumentVariables[programNumber] = programVariables;
                    }
                }

                // One more local variable per program, whose key, variable number and default
                // value are each read from separate offsets. Existing dictionaries get it added or
                // replaced; otherwise a dictionary holding only this entry is created.
                if (_Variables.ProgramLocalVariables.ContainsKey(programNumber))
                {
                    _Variables.ProgramLocalVariables[programNumber][EmbeddedDataReader.ReadInt32(18964)] = new DoubleVariable(EmbeddedDataReader.ReadInt32(18968), EmbeddedDataReader.ReadDouble(18972));
                }
                else
                {
                    Dictionary<int, VariableValue> programVariables = new Dictionary<int, VariableValue> { { EmbeddedDataReader.ReadInt32(18980), new DoubleVariable(EmbeddedDataReader.ReadInt32(18984), EmbeddedDataReader.ReadDouble(18988)) } };

                    _Variables.ProgramLocalVariables[programNumber] = programVariables;
                }
            }
        }

        /// <summary>
        /// Returns a G auxiliary function table per channel, for channels 1 to _NbChannel, keyed by
        /// code text such as "04". With zero or fewer channels the result is empty.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> generalAuxFunction = new Dictionary<int, IDictionary<string, IInterpretableFunction>>();
            IDictionary<string, IInterpretableFunction> functionsPerChannel = new Dictionary<string, IInterpretableFunction>();

            // Codes 04 and 05 get separate PauseFunctionIsoA instances, and both are decoded by
            // DecodeG4Function through the decoder table below.
            functionsPerChannel.Add("04", new PauseFunctionIsoA());
            functionsPerChannel.Add("05", new PauseFunctionIsoA());
            functionsPerChannel.Add("75", new OscillationChipsBreaker());
            functionsPerChannel.Add("76", new OscillationChipsBreaker());
            functionsPerChannel.Add("82", new VariableSetter());
            // Written with a partial namespace because the class sits under
            // Functions.Moves.Reference, which is not imported.
            functionsPerChannel.Add("28", new Functions.Moves.Reference.MoveAxesToReferenceFunction());

            for (int channelNumber = 1; channelNumber <= _NbChannel; channelNumber++)
            {
                // Each channel receives a new dictionary copied from the previous one, so adding
                // codes to one channel does not affect the others. The copy is shallow, so every
                // channel holds the same function objects.
                functionsPerChannel = new Dictionary<string, IInterpretableFunction>(functionsPerChannel);
                generalAuxFunction[channelNumber] = functionsPerChannel;
            }

            return generalAuxFunction;
        }

        /// <summary>
        /// Builds the M auxiliary table per channel. Seven stop-type codes all map to
        /// ProgramStopFunction instances, and _Features is not read.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> mainAuxFuctions = new Dictionary<int, IDictionary<string, IInterpretableFunction>>();
            IDictionary<string, IInterpretableFunction> functionsPerChannel = new Dictionary<string, IInterpretableFunction>();

            functionsPerChannel.Add("05", new ProgramStopFunction());
            functionsPerChannel.Add("06", new ProgramStopFunction());
            functionsPerChannel.Add("30", new ProgramStopFunction());
            functionsPerChannel.Add("35", new ProgramStopFunction());
            functionsPerChannel.Add("36", new ProgramStopFunction());
            functionsPerChannel.Add("54", new ProgramStopFunction());
            functionsPerChannel.Add("67", new ProgramStopFunction());

            for (int channelNumber = 1; channelNumber <= _NbChannel; channelNumber++)
            {
                if (!mainAuxFuctions.ContainsKey(channelNumber))
                {
                    // The channel gets its own copy of the shared registration dictionary, but it
                    // holds the same ProgramStopFunction instances as every other channel.
                    mainAuxFuctions[channelNumber] = new Dictionary<string, IInterpretableFunction>(functionsPerChannel);
                }
                else
                {
                    // Adding entries one by one with Add throws if the channel already holds one
                    // of these codes.
                    foreach (KeyValuePair<string, IInterpretableFunction> auxFunctions in functionsPerChannel)
                    {
                        mainAuxFuctions[channelNumber].Add(auxFunctions.Key, auxFunctions.Value);
                    }
                }
            }

            return mainAuxFuctions;
        }

        /// <summary>
        /// Builds the G main function table per channel in the same way as the G auxiliary table.
        /// Each channel gets a copied dictionary that references the same function instances.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> generalMainFunction = new Dictionary<int, Dictionary<string, IInterpretableFunction>>();
            Dictionary<string, IInterpretableFunction> functionsPerChannel = new Dictionary<string, IInterpretableFunction>();

            // Codes 22 and 25 share the BAxisFunction type but are separate instances. Any Add
            // with a repeated code string would throw ArgumentException while the table is being
            // built.
            functionsPerChannel.Add("22", new BAxisFunction());
            functionsPerChannel.Add("25", new BAxisFunction());
            functionsPerChannel.Add("57", new AngularIndexPerspective());
            functionsPerChannel.Add("62", new AngularIndexVelocity());
            functionsPerChannel.Add("00", new TurningCycleMove());
            functionsPerChannel.Add("10", new NormalLinearMove());
            functionsPerChannel.Add("63", new TappingFunction());
            functionsPerChannel.Add("77", new SingleThreadCuttingCycle());
            functionsPerChannel.Add("78", new MultipleThreadingCycle());
            functionsPerChannel.Add("79", new DiameterGrooveCycle());
            functionsPerChannel.Add("86", new GrooveOnFaceCycle());
            functionsPerChannel.Add("81", new ChannelResultFunction());
            functionsPerChannel.Add("88", new RepetitiveDrillingCycle());
            functionsPerChannel.Add("83", new DeepDrillingCycle());
            functionsPerChannel.Add("84", new TappingCycle());
            functionsPerChannel.Add("85", new BoringCycle());
            functionsPerChannel.Add("89", new BoringALesionCycle());
            // Fully qualified because ThreadingCycle is not among the imported namespaces.
            functionsPerChannel.Add("21", new Functions.Moves.ThreadingCycle.ThreadingCycleMove());
            functionsPerChannel.Add("33", new ThreadingLinearMove());

            for (int channelNumber = 1; channelNumber <= _NbChannel; channelNumber++)
            {
                functionsPerChannel = new Dictionary<string, IInterpretableFunction>(functionsPerChannel);
                generalMainFunction[channelNumber] = functionsPerChannel;
            }

            return generalMainFunction;
        }

        /// <summary>
        /// Maps function types, not code strings, to decoder delegates. Every code registered with
        /// PauseFunctionIsoA is therefore decoded by DecodeG4Function, whichever code number
        /// selected it.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> functionDecoders = new Dictionary<Type, FunctionDecoder>();

            functionDecoders.Add(typeof(PauseFunctionIsoA), new FunctionDecoder(DecodeG4Function));
            functionDecoders.Add(typeof(OscillationChipsBreaker), new FunctionDecoder(DecodeOscillationChipsBeakerFunction));

            return functionDecoders;
        }

        /// <summary>
        /// Runs the base decoding first and then forces KDIP to 0, so any value the base decoder
        /// read for it is discarded. The cast throws InvalidCastException if _Function is not a
        /// DiameterGrooveCycle.
        /// </summary>
        public override void DecodeDiameterDrillingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeDiameterDrillingFunction(_Function, _SyntaxCodeElements, _ProgramContext);

            ((DiameterGrooveCycle)_Function).KDIP = 0;
        }

        /// <summary>
        /// Base decoding first, then KDP is forced to 0. The cast requires a FrontTappingCycle.
        /// </summary>
        public override void DecodeFrontTappingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeFrontTappingCycle(_Function, _SyntaxCodeElements, _ProgramContext);

            ((FrontTappingCycle)_Function).KDP = 0;
        }

        /// <summary>
        /// Base decoding first, then KMIR is forced to 0 on the GrooveOnFaceCycle.
        /// </summary>
        public override void DecodeGrooveOnFaceFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeGrooveOnFaceFunction(_Function, _SyntaxCodeElements, _ProgramContext);

            ((GrooveOnFaceCycle)_Function).KMIR = 0;
        }

        /// <summary>
        /// Casts to ChipsRemovalBase, so any chip-removal cycle deriving from it gets KSDI forced
        /// to 0 after base decoding.
        /// </summary>
        public override void DecodeChipsRemovalCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeChipsRemovalCycle(_Function, _SyntaxCodeElements, _ProgramContext);

            ((ChipsRemovalBase)_Function).KSDI = 0;
        }

        /// <summary>
        /// KLIM is forced to 0 after base decoding of the MultipleThreadingCycle.
        /// </summary>
        public override void DecodeMultipleThreadingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeMultipleThreadingCycle(_Function, _SyntaxCodeElements, _ProgramContext);

            ((MultipleThreadingCycle)_Function).KLIM = 0;
        }

        /// <summary>
        /// Same pattern as the front variant: base decoding, then KDP is forced to 0 on the
        /// SideTappingCycle.
        /// </summary>
        public override void DecodeSideTappingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeSideTappingCycle(_Function, _SyntaxCodeElements, _ProgramContext);

            ((SideTappingCycle)_Function).KDP = 0;
        }

        /// <summary>
        /// The move overrides for G0, G1, G2, G3 and G33 each decode through the base class and
        /// then set WeightCylinder to 0 on the concrete move type. The casts fail if a different
        /// function type is routed here.
        /// </summary>
        public override void DecodeG0Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeG0Function(_Function, _SyntaxCodeElements, _ProgramContext);

            ((RapidMoveFunction)_Function).WeightCylinder = 0;
        }

        public override void DecodeG1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeG1Function(_Function, _SyntaxCodeElements, _ProgramContext);

            ((NormalLinearMove)_Function).WeightCylinder = 0;
        }

        public override void DecodeG2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeG2Function(_Function, _SyntaxCodeElements, _ProgramContext);

            ((CWCircularMoveFunction)_Function).WeightCylinder = 0;
        }

        public override void DecodeG3Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeG3Function(_Function, _SyntaxCodeElements, _ProgramContext);

            ((CCWCircularMoveFunction)_Function).WeightCylinder = 0;
        }

        /// <summary>
        /// Decodes the pause without calling the base decoder. X fills K, U fills U and P fills the
        /// integer P, and any other address is ignored. Each value left unset afterwards takes a
        /// default parsed from the ISO0 resources.
        /// </summary>
        public override void DecodeG4Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            PauseFunctionIsoA pauseFunction = (PauseFunctionIsoA)_Function;

            // Each entry is a group of code elements, and its first element's address decides
            // which pause parameter the group supplies. If two groups carry the same address, the
            // later one in enumeration order wins.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codeElement in _SyntaxCodeElements)
            {
                // First() throws InvalidOperationException on an empty list, so every group passed
                // in must hold at least one element.
                if (codeElement.Value.First().Address == "X")
                {
                    // K is a method pair: called with a value it sets, and called with no argument
                    // it returns a nullable read in the default checks below.
                    pauseFunction.K(GetFunctionParameter<double>(codeElement.Value, codeElement.Value.First()));
                    // Inside this branch the address is X, so the flag is set to true.
                    pauseFunction.doKInSec = codeElement.Value.First().Address == "X" ? true : false;
                }
                else if (codeElement.Value.First().Address == "U")
                {
                    pauseFunction.U(GetFunctionParameter<double>(codeElement.Value, codeElement.Value.First()));
                    pauseFunction.doUInSec = codeElement.Value.First().Address == "U" ? true : false;
                }
                else if (codeElement.Value.First().Address == "P")
                {
                    // P is read as an integer and U and K as doubles, through
                    // GetFunctionParameter.
                    pauseFunction.P = GetFunctionParameter<int>(codeElement.Value, codeElement.Value.First());
                    pauseFunction.doPInSec = codeElement.Value.First().Address == "P" ? true : false;
                }
            }

            // Defaults apply only to parameters no code element set, so an explicit value is never
            // overwritten. double.Parse and int.Parse use the current culture and throw
            // FormatException if the resource text is not a number in that format.
            if (!pauseFunction.K().HasValue) { pauseFunction.K(double.Parse(Resources.ISO0.VARIABLES85)); }
            if (!pauseFunction.U().HasValue) { pauseFunction.U(double.Parse(Resources.ISO0.VARIABLES79)); }
            if (!pauseFunction.P.HasValue) { pauseFunction.P = int.Parse(Resources.ISO0.VARIABLES64); }
        }

        /// <summary>
        /// Base decoding of the threading move, then WeightCylinder is set to 0 on the
        /// ThreadingLinearMove.
        /// </summary>
        public override void DecodeG33Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            base.DecodeG33Function(_Function, _SyntaxCodeElements, _ProgramContext);

            ((ThreadingLinearMove)_Function).WeightCylinder = 0;
        }

    }
}
