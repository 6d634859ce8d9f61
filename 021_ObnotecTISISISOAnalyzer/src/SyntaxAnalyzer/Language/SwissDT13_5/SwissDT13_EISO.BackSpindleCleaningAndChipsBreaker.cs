/*
 * Copies parameter values from parsed syntax elements, grouped by address key, into function
 * objects of two cycle types. Each method casts the incoming function to its concrete type, walks
 * the key map, and for each recognised key converts the first element's address value with
 * GetFunctionParameter and sets that element's IsDecoded flag from an embedded integer. The
 * back-spindle method writes into a Parameters dictionary and leaves absent keys unset. The G965
 * method writes typed fields and then fills any field still NaN from GetProgrammedValue.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{

    using Obnotec.TISIS.ISOAnalyzer;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Singletons;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// Handles only keys P4852, P4855 and P2876; any other key in the map is ignored, and a key
        /// that is absent leaves its Parameters entry as it was, with no fallback.
        /// </summary>
        private void ApplyBackSpindleCleaningParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if the caller passes a function of any
            // other type, so this must only be called for the matching cycle.
            Cycles.G945_PP_DT_CleaningBackSpindleManagement Function = (Cycles.G945_PP_DT_CleaningBackSpindleManagement)_Function;
            // Dictionary keys are unique, so each branch below runs at most once per call.
            foreach(var SyntaxCodeElementListByLine in _SyntaxCodeElements)
            {
                if (SyntaxCodeElementListByLine.Key == "P4852")
                {
                    // Only the first element of the key's list is read; any later elements for the
                    // same key are neither converted nor marked. First() throws on an empty list.
                    Function.Parameters["P4852"] = GetFunctionParameter<int>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    // The decoded mark is not set to true outright: it is true only when the
                    // embedded integer at this offset is nonzero, and each key reads its own
                    // offset.
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70420) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P4855")
                {
                    Function.Parameters["P4855"] = GetFunctionParameter<int>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70424) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P2876")
                {
                    // P2876 is converted as a double, while the two keys above are converted as
                    // int.
                    Function.Parameters["P2876"] = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70428) != 0;
                }
            }
        }

        /// <summary>
        /// Two passes. The first reads each known key into its field and marks it; the second
        /// fills the fields that are still NaN.
        /// </summary>
        public void DecodeG965Function(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // As above, a function of another type makes this cast throw.
            Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction Function = (Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction)_Function;
            // Seven keys map to seven double fields; unrecognised keys are skipped and remain as
            // they were.
            foreach(var SyntaxCodeElementListByLine in _SyntaxCodeElements)
            {
                if (SyntaxCodeElementListByLine.Key == "P2879")
                {
                    // For example, with P2879 holding 0.5, this field becomes whatever
                    // GetFunctionParameter<double> returns for that address value, and the NaN
                    // check below then leaves it alone unless that result is NaN.
                    Function.PartialCuttingDecrement = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    // Marking reads the flag at this key's own embedded offset, the same scheme as
                    // in ApplyBackSpindleCleaningParameters.
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70432) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P2873")
                {
                    Function.InitialHoleDiameter = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70436) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P3165")
                {
                    Function.HoleLimit = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70440) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P9077")
                {
                    Function.AuxiliaryValue1 = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70444) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P9080")
                {
                    Function.AuxiliaryValue2 = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70448) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P9083")
                {
                    Function.AuxiliaryValue3 = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70452) != 0;
                }
                else if (SyntaxCodeElementListByLine.Key == "P8338")
                {
                    // PeckingValue is the last key handled; like the others, it uses only the
                    // first element of its list.
                    Function.PeckingValue = GetFunctionParameter<double>(SyntaxCodeElementListByLine.Key, SyntaxCodeElementListByLine.Value.First().AddressValue);
                    SyntaxCodeElementListByLine.Value.First().IsDecoded = EmbeddedDataReader.ReadInt32(70456) != 0;
                }
            }
            // A field is replaced only if it is NaN; a value found by the loop or already there
            // is kept, so the value read from the line survives, and a missing field gets the
            // value from GetProgrammedValue.
            if (Double.IsNaN(Function.PartialCuttingDecrement))
            {
                // The check is on the field itself, so a NaN stored by the loop is replaced here
                // as well, and a key absent from the map gets a value only if its field was
                // already NaN.
                Function.PartialCuttingDecrement = GetProgrammedValue("P2879");
            }
            if (Double.IsNaN(Function.InitialHoleDiameter))
            {
                Function.InitialHoleDiameter = GetProgrammedValue("P2873");
            }
            if (Double.IsNaN(Function.HoleLimit))
            {
                Function.HoleLimit = GetProgrammedValue("P3165");
            }
            if (Double.IsNaN(Function.AuxiliaryValue1))
            {
                Function.AuxiliaryValue1 = GetProgrammedValue("P9077");
            }
            if (Double.IsNaN(Function.AuxiliaryValue2))
            {
                Function.AuxiliaryValue2 = GetProgrammedValue("P9080");
            }
            if (Double.IsNaN(Function.AuxiliaryValue3))
            {
                Function.AuxiliaryValue3 = GetProgrammedValue("P9083");
            }
            if (Double.IsNaN(Function.PeckingValue))
            {
                // Each fallback is independent of the others, so their order does not affect the
                // result.
                Function.PeckingValue = GetProgrammedValue("P8338");
            }
        }
    }
}
