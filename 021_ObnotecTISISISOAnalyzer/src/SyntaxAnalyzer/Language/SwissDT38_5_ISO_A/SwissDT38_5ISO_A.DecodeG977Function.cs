/*
 * Decodes one G977 pecking block into a MachiningCycles.Pecking object. First it walks every
 * address found in the block; for each of fifteen known addresses it parses the first element of
 * that address as a double or an int, stores the result in the matching nullable property and
 * marks that element as decoded. Then every property that is still null is filled from one of two
 * default tables on Language, looked up with the same address key. The delays, position, velocity,
 * dwell time and safety distance come from DefaultPeckStrokeValues, like the five strokes do,
 * while the four IO numbers come from DefaultPeckParameterValues.
 */
using MachiningCycles = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        #region TmcIsoLanguage abstract implementation

        /// <summary>
        /// Decodes one G977 Command. These commands describe the peck strokes made by the gang drilling unit.
        /// Addresses that are not programmed get their default values.
        /// </summary>
        /// <param name="_Function">The function to be decoded.</param>
        /// <param name="_SyntaxCodeElements">The syntaxcode elements which include the function.</param>
        /// <param name="_ProgramContext">The basic program context to be init.</param>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast has no type check. If _Function is not a Pecking instance, it throws
            // InvalidCastException before any element is touched.
            var tmcFunction = (MachiningCycles.Pecking)_Function;

            // Each key of the dictionary is visited once. Keys that match none of the branches
            // below are skipped, so their elements keep whatever IsDecoded state they already had.
            foreach (var syntaxEntry in _SyntaxCodeElements)
            {
                if (syntaxEntry.Key.Equals(Language.AddressW))
                {
                    // Only the first element of the list is read and marked. If W appears more
                    // than once in the block, the later elements are neither parsed nor flagged
                    // here. For example, if the block holds W1.5 and GetFunctionParameter returns
                    // 1.5, PeckStrokeForRec1 becomes 1.5 and the W default below is skipped.
                    tmcFunction.PeckStrokeForRec1 = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressK))
                {
                    // K, H, Y and Q fill stroke slots 2 to 5 in the same way as W fills slot 1.
                    // Each is parsed as a double.
                    tmcFunction.PeckStrokeForRec2 = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressH))
                {
                    tmcFunction.PeckStrokeForRec3 = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressY))
                {
                    tmcFunction.PeckStrokeForRec4 = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressQ))
                {
                    tmcFunction.PeckStrokeForRec5 = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressX))
                {
                    tmcFunction.LocationPlusXReachedIONr = GetFunctionParameter<int>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressZ))
                {
                    tmcFunction.LocationMinusXReachedIONr = GetFunctionParameter<int>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressI))
                {
                    tmcFunction.LocationPlusYReachedIONr = GetFunctionParameter<int>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressR))
                {
                    // R and F set the retract and extend delays of the drill sleeve. Both are
                    // parsed as doubles.
                    tmcFunction.DrillSleeveRetractDelay = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressF))
                {
                    tmcFunction.DrillSleeveExtendDelay = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressD))
                {
                    // D and V hold the sleeve axis position and velocity. They are handled the
                    // same way as the strokes.
                    tmcFunction.DrillSleeveAxisPosition = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressV))
                {
                    tmcFunction.MovingDrillSleeveAxisVelocity = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressJ))
                {
                    // J is tested here, after V, rather than next to I. The order of the branches
                    // has no effect, because each key can match only one branch.
                    tmcFunction.LocationMinusYReachedIONr = GetFunctionParameter<int>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressP))
                {
                    // P sets the dwell time and C sets the safety distance. Both are parsed as
                    // doubles.
                    tmcFunction.DwellTime = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
                else if (syntaxEntry.Key.Equals(Language.AddressC))
                {
                    tmcFunction.SafetyDistance = GetFunctionParameter<double>(syntaxEntry.Key, GetParameterPattern(syntaxEntry.Value.First()));
                    syntaxEntry.Value.First().IsDecoded = true;
                }
            }

            // The defaults run after the loop and only touch properties that are still null. A
            // value set by the loop, or already present on the Pecking object when it was passed
            // in, is kept.
            if (!tmcFunction.PeckStrokeForRec1.HasValue)
            {
                // The default is looked up with the same address constant that the loop matched.
                // The tables must therefore be keyed by these address values.
                tmcFunction.PeckStrokeForRec1 = Language.DefaultPeckStrokeValues[Language.AddressW];
            }

            if (!tmcFunction.PeckStrokeForRec2.HasValue)
            {
                tmcFunction.PeckStrokeForRec2 = Language.DefaultPeckStrokeValues[Language.AddressK];
            }

            if (!tmcFunction.PeckStrokeForRec3.HasValue)
            {
                tmcFunction.PeckStrokeForRec3 = Language.DefaultPeckStrokeValues[Language.AddressH];
            }

            if (!tmcFunction.PeckStrokeForRec4.HasValue)
            {
                tmcFunction.PeckStrokeForRec4 = Language.DefaultPeckStrokeValues[Language.AddressY];
            }

            if (!tmcFunction.PeckStrokeForRec5.HasValue)
            {
                tmcFunction.PeckStrokeForRec5 = Language.DefaultPeckStrokeValues[Language.AddressQ];
            }

            if (!tmcFunction.LocationPlusXReachedIONr.HasValue)
            {
                // IO-number defaults are read from DefaultPeckParameterValues and not from
                // DefaultPeckStrokeValues. This matches the int type the loop uses for X.
                tmcFunction.LocationPlusXReachedIONr = Language.DefaultPeckParameterValues[Language.AddressX];
            }

            if (!tmcFunction.LocationMinusXReachedIONr.HasValue)
            {
                tmcFunction.LocationMinusXReachedIONr = Language.DefaultPeckParameterValues[Language.AddressZ];
            }

            if (!tmcFunction.LocationPlusYReachedIONr.HasValue)
            {
                tmcFunction.LocationPlusYReachedIONr = Language.DefaultPeckParameterValues[Language.AddressI];
            }

            if (!tmcFunction.DrillSleeveRetractDelay.HasValue)
            {
                // The retract delay takes its default from DefaultPeckStrokeValues, as do F, D, V,
                // P and C below, even though these values are not strokes.
                tmcFunction.DrillSleeveRetractDelay = Language.DefaultPeckStrokeValues[Language.AddressR];
            }

            if (!tmcFunction.DrillSleeveExtendDelay.HasValue)
            {
                tmcFunction.DrillSleeveExtendDelay = Language.DefaultPeckStrokeValues[Language.AddressF];
            }

            if (!tmcFunction.DrillSleeveAxisPosition.HasValue)
            {
                tmcFunction.DrillSleeveAxisPosition = Language.DefaultPeckStrokeValues[Language.AddressD];
            }

            if (!tmcFunction.MovingDrillSleeveAxisVelocity.HasValue)
            {
                tmcFunction.MovingDrillSleeveAxisVelocity = Language.DefaultPeckStrokeValues[Language.AddressV];
            }

            if (!tmcFunction.LocationMinusYReachedIONr.HasValue)
            {
                // J is the last of the four IO numbers. Like X, Z and I, it falls back to
                // DefaultPeckParameterValues.
                tmcFunction.LocationMinusYReachedIONr = Language.DefaultPeckParameterValues[Language.AddressJ];
            }

            if (!tmcFunction.DwellTime.HasValue)
            {
                tmcFunction.DwellTime = Language.DefaultPeckStrokeValues[Language.AddressP];
            }

            if (!tmcFunction.SafetyDistance.HasValue)
            {
                // C is the last of the fifteen addresses to be defaulted. From here on, each
                // property the loop left unset holds the value that its table gives for its
                // address.
                tmcFunction.SafetyDistance = Language.DefaultPeckStrokeValues[Language.AddressC];
            }
        }
        #endregion
    }
}
