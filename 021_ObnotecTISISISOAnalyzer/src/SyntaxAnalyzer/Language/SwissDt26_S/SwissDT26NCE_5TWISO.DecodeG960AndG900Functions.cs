/*
 * Decodes the parameters of parsed machining function calls into typed function objects.
 * DecodeG960Function casts the function to InclinedThreadMilling and walks the keyed syntax
 * elements. Each key that equals a resource string gets the first element under it parsed into a
 * property, and that element is passed to BothHolder63.SetFlag with a flag read from embedded
 * data. After the loop, any property for which SelfHolder0052.Negate returns false is replaced by
 * a default for the same key. DecodeG900C1Function only writes one embedded value, and
 * DecodeG900C2Function writes one embedded value before decoding a single keyed parameter the same
 * way.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S {
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA {
        protected void DecodeG960Function(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext) {
            // The direct cast throws InvalidCastException when _Function is not an
            // InclinedThreadMilling, so this decoder must only be bound to that function type.
            var interpolatedElement = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling)_Function;
            // Each dictionary key is compared with string.Equals, which is ordinal and
            // case-sensitive. Each key can match at most one branch, so the order in which the
            // dictionary is enumerated does not change the result, and keys that match no branch
            // are skipped.
            foreach (var statement in _SyntaxCodeElements) {
                if (statement.Key.Equals(StringResources.ReadString(4852))) {
                    // Only the first element of the list is read, so repeats of the same parameter
                    // are ignored. First() throws InvalidOperationException if the list under a
                    // matching key is empty.
                    interpolatedElement.PassNumberX = GetFunctionParameter<System.Int32>(statement.Key, statement.Value.First());
                    // Each parameter has its own embedded offset, and any nonzero integer read
                    // there becomes a true flag for this syntax element.
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61460) != 0);
                    // Continue skips the remaining string comparisons once a key has matched.
                    continue;
                }
                if (statement.Key.Equals(StringResources.ReadString(4855))) {
                    interpolatedElement.OffsetZI = GetFunctionParameter<System.Double>(statement.Key, statement.Value.First());
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61464) != 0);
                    continue;
                }
                if (statement.Key.Equals(StringResources.ReadString(2876))) {
                    interpolatedElement.Radius = GetFunctionParameter<System.Double>(statement.Key, statement.Value.First());
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61468) != 0);
                    continue;
                }
                if (statement.Key.Equals(StringResources.ReadString(9000))) {
                    interpolatedElement.PassDepth = GetFunctionParameter<System.Int32>(statement.Key, statement.Value.First());
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61472) != 0);
                    continue;
                }
                if (statement.Key.Equals(StringResources.ReadString(9089))) {
                    interpolatedElement.MachiningSpeedRPM = GetFunctionParameter<System.Int32>(statement.Key, statement.Value.First());
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61476) != 0);
                    continue;
                }
                if (statement.Key.Equals(StringResources.ReadString(8338))) {
                    interpolatedElement.ThreadSpecification = GetFunctionParameter<System.Double>(statement.Key, statement.Value.First());
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61480) != 0);
                    continue;
                }
                if (statement.Key.Equals(StringResources.ReadString(9074))) {
                    interpolatedElement.ApproachDistance = GetFunctionParameter<System.Double>(statement.Key, statement.Value.First());
                    // No continue is needed here because this is the last comparison in the loop
                    // body.
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61484) != 0);
                }
            }
            // The defaults are applied only after the loop, so they fill in what the statement
            // left out without overwriting what it supplied. For example, if only the radius key
            // was present, the other six properties are each checked here. Integer properties take
            // their defaults from InstanceHolder0774.CreateDefaultToolSet and double properties
            // from InstanceHolder0745.CreateDefaultValue, keyed by the same resource string used
            // in the loop.
            if (!SelfHolder0052.Negate(interpolatedElement.PassNumberX)) {
                interpolatedElement.PassNumberX = InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852));
            }
            if (!SelfHolder0052.Negate(interpolatedElement.OffsetZI)) {
                interpolatedElement.OffsetZI = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855));
            }
            if (!SelfHolder0052.Negate(interpolatedElement.Radius)) {
                interpolatedElement.Radius = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876));
            }
            if (!SelfHolder0052.Negate(interpolatedElement.PassDepth)) {
                interpolatedElement.PassDepth = InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000));
            }
            if (!SelfHolder0052.Negate(interpolatedElement.MachiningSpeedRPM)) {
                interpolatedElement.MachiningSpeedRPM = InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9089));
            }
            if (!SelfHolder0052.Negate(interpolatedElement.ThreadSpecification)) {
                interpolatedElement.ThreadSpecification = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338));
            }
            if (!SelfHolder0052.Negate(interpolatedElement.ApproachDistance)) {
                interpolatedElement.ApproachDistance = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074));
            }
        }
        /// <summary>
        /// This method ignores the syntax elements, so whatever parameters the statement carried,
        /// StairCutPlungeDistanceZ is always set from the same embedded integer.
        /// </summary>
        public void DecodeG900C1Function(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext) {
            ((Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ProgramInitialisationCuttingC1)_Function).StairCutPlungeDistanceZ = EmbeddedDataReader.ReadInt32(61488);
        }
        public void DecodeG900C2Function(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext) {
            var interpolatedElement = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel)_Function;
            // This value is written before the loop and is not touched by it, so no statement
            // parameter can override it.
            interpolatedElement.NamedExpressionNumberZaX = EmbeddedDataReader.ReadInt32(61492);
            foreach (var statement in _SyntaxCodeElements) {
                // No continue is used because only one key is checked. If the dictionary holds
                // that key, its first element is parsed as an integer, and an empty list makes
                // First() throw.
                if (statement.Key.Equals(StringResources.ReadString(4852))) {
                    interpolatedElement.ProgrammableExpressionNumber = GetFunctionParameter<System.Int32>(statement.Key, statement.Value.First());
                    BothHolder63.SetFlag(statement.Value.First(), EmbeddedDataReader.ReadInt32(61496) != 0);
                }
            }
            // As in DecodeG960Function, the default is applied only when SelfHolder0052.Negate
            // returns false for the value left after the loop.
            if (!SelfHolder0052.Negate(interpolatedElement.ProgrammableExpressionNumber)) {
                interpolatedElement.ProgrammableExpressionNumber = InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852));
            }
        }
    }
}
