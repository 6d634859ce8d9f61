/*
 * Turns the parsed words of an ISO program block into the fields of three machine-function objects
 * for this Swiss language: an initial cutting function, a G911 position-cutting function and a
 * part-feeding function. Each decoder casts the generic function to its concrete type and walks
 * the dictionary of syntax elements, which is keyed by word id. For each recognised key it parses
 * the first element into an int or double, stores it, and then marks that element through
 * BothHolder63.SetFlag. After the loop, a parameter that the check still reports as unset receives
 * a default, so a value written in the program takes precedence. None of the three decoders reads
 * the program context argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>
    /// Lenguaje Swiss DT26_NCE
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {

        /// <summary>
        /// Fills an InitialCutting function from up to four recognised words, all parsed as int.
        /// The direct cast throws InvalidCastException if the caller passes any other function
        /// type.
        /// </summary>
        private void DecodeInitialCuttingFunction(IInterpretableFunction _Function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            var _InitialCuttingFunction = ((InitialCutting)_Function);
            // Stores an initial value on the function before any word is read.
            InstanceHolder0854.Invoke(_InitialCuttingFunction, EmbeddedDataReader.ReadInt32(64032));

            // Dictionary keys are unique, so each branch runs at most once per call. Keys that
            // match none of the four ids are skipped without error.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (_SyntaxCodeElement.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is parsed, and any further elements under
                    // the same key are ignored. An empty list would make First() throw
                    // InvalidOperationException.
                    SelfInstanceHolder011.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    // Flags the consumed element with a boolean taken from embedded data. Every
                    // branch uses this same pattern after storing its value.
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64036) != 0);
                }
                else if (_SyntaxCodeElement.Key == StringResources.ReadString(4855))
                {
                    Elder.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64040) != 0);
                }
                else if (_SyntaxCodeElement.Key == StringResources.ReadString(2876))
                {
                    InstanceHolder146.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64044) != 0);
                }
                else if (_SyntaxCodeElement.Key == StringResources.ReadString(9000))
                {
                    InstanceHolder1166.Invoke(_InitialCuttingFunction, GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64048) != 0);
                }
            }

            // Runs after the loop so that a word from the program is kept. The value read back is
            // passed through SelfHolder0052.Negate, and only when that yields false is a default
            // tool set built from the same key id and stored. The same check-then-default pattern
            // repeats for the other three parameters.
            if (!SelfHolder0052.Negate(StaticHolder075.Invoke(_InitialCuttingFunction)))
                SelfInstanceHolder011.Invoke(_InitialCuttingFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            if (!SelfHolder0052.Negate(InstanceHolder107.Invoke(_InitialCuttingFunction)))
                Elder.Invoke(_InitialCuttingFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            if (!SelfHolder0052.Negate(SingletonHolder88.Invoke(_InitialCuttingFunction)))
                InstanceHolder146.Invoke(_InitialCuttingFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            if (!SelfHolder0052.Negate(Harbor2.Invoke(_InitialCuttingFunction)))
                InstanceHolder1166.Invoke(_InitialCuttingFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
        }

        #region G911
        /// <summary>
        /// Decodes G911 as a PositionCutting of the chip start type. Its only recognised word is
        /// the A angle of cutting.
        /// </summary>
        protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            var _GS12Function = ((PositionCutting)_Function);
            // The type is fixed before the loop, so it does not depend on which words are present.
            _GS12Function.Type = PositionCutting.StartCutting.Chip;

            // The loop body is a single if, so any key other than the angle id is ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
                if (_SyntaxCodeElement.Key == GetSwissLanguageElementId(SwissDT26_NCElementIds.A_ANGLE_OF_CUTTING))
                {
                    // Parsed as a double, which allows fractional angles such as 45.5.
                    _GS12Function.AngleOfCutting = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString());
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64056) != 0);

                }

            // Applies when no A word was present and the property still equals UndifinedValue. An
            // explicit A value is left untouched.
            if (_GS12Function.AngleOfCutting == UndifinedValue)
                _GS12Function.AngleOfCutting = GetFunctionParameterDefaultValue(_GS12Function, GetSwissLanguageElementId(Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S.SwissDT26_NCElementIds.A_ANGLE_OF_CUTTING));
        }
        #endregion G911

        /// <summary>
        /// Fills a PartFeeding function from up to four words. Three are parsed as doubles, and
        /// one, stored through SingletonHolder0373, is parsed as an int.
        /// </summary>
        private void DecodePartFeedingFunction(IInterpretableFunction _Function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            var _PartFeedingFunction = ((PartFeeding)_Function);
            // Stores an initial value on the function before any word is read.
            InstanceHolder0482.Invoke(_PartFeedingFunction, EmbeddedDataReader.ReadInt32(64060));

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (_SyntaxCodeElement.Key == StringResources.ReadString(4852))
                {
                    InstanceHolder0718.Invoke(_PartFeedingFunction, GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64064) != 0);
                }
                else if (_SyntaxCodeElement.Key == StringResources.ReadString(4855))
                {
                    PartFeedPositionSetter.Invoke(_PartFeedingFunction, GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64068) != 0);
                }
                else if (_SyntaxCodeElement.Key == StringResources.ReadString(2876))
                {
                    // This is the only integer parameter in this decoder. Its fallback below is
                    // built with CreateDefaultToolSet instead of CreateDefaultValue, matching the
                    // integer parameters of the initial cutting decoder.
                    SingletonHolder0373.Invoke(_PartFeedingFunction, GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64072) != 0);
                }
                else if (_SyntaxCodeElement.Key == StringResources.ReadString(3165))
                {
                    SingletonHolder015.Invoke(_PartFeedingFunction, GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().ToString()));
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.ReadInt32(64076) != 0);
                }
            }

            // Defaults are filled per parameter after parsing, as in the initial cutting decoder.
            // A program that writes only some of the four words gets a default only where the
            // read-back check reports a parameter unset.
            if (!SelfHolder0052.Negate(LoginForm.Invoke(_PartFeedingFunction)))
                InstanceHolder0718.Invoke(_PartFeedingFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            if (!SelfHolder0052.Negate(InstanceHolder059.Invoke(_PartFeedingFunction)))
                PartFeedPositionSetter.Invoke(_PartFeedingFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            // The same key id used for parsing is passed to the default factory, so the default is
            // looked up for the matching parameter.
            if (!SelfHolder0052.Negate(InstanceHolder994.Invoke(_PartFeedingFunction)))
                SingletonHolder0373.Invoke(_PartFeedingFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            if (!SelfHolder0052.Negate(SelfHolder0712.Invoke(_PartFeedingFunction)))
                SingletonHolder015.Invoke(_PartFeedingFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
        }

    }
}
