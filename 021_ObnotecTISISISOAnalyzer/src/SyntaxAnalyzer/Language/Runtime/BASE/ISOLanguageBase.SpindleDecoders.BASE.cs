using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Members the base language's decoders (ISOLanguageBase.StopAndActivateSpindle/.SpindleRotationSpeed/.ModalAndPolygoningFunctions/.DecodeFrontDrillingCycle.cs) call that no part of the class declares.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        /// <summary>Reads a typed parameter from a value written as text (a value the decoder gives itself).</summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(string _Value)
        {
            return GetFunctionParameter<T>(null, _Value);
        }

        /// <summary>The axis words of a threading move (G33) go to the move as for every move (<see cref="DecodeMoveValues"/>).</summary>
        private void SetCommonFunctionData(MoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element)
        {
            this.DecodeMoveValues(_Function, _Element, null);
        }

        /// <summary>
        /// Text the editor shows for a decoded element (the kind of value it was read as); the decoders of the analyser keep it
        /// on the element (<see cref="SyntaxAnalyserCodeElement.DecodedValue"/>).
        /// </summary>
        private void SetEnhancedHighLightData(SyntaxAnalyserCodeElement _Element, string _Text)
        {
            _Element.DecodedValue = _Text;
        }

        /// <summary>Texts of the kinds of spindle values shown by the editor (packed resource texts, not in the source).</summary>
        private static class AnalyserStringTableEntries
        {
            internal static string FSpindleSpeedParameterType { get { throw NotAvailable("FSpindleSpeedParameterType"); } }
            internal static string SpindleRotationSpeedParameterType { get { throw NotAvailable("SpindleRotationSpeedParameterType"); } }
            internal static string SpindleDirectionClock { get { throw NotAvailable("SpindleDirectionClock"); } }
            internal static string SpindleDirectionCounterClock { get { throw NotAvailable("SpindleDirectionCounterClock"); } }
            internal static string G97PGMSpindleConstantRotationSpeed { get { throw NotAvailable("G97PGMSpindleConstantRotationSpeed"); } }
            internal static string G97PGMSpindleConstantSurfaceSpeed { get { throw NotAvailable("G97PGMSpindleConstantSurfaceSpeed"); } }

            private static NotSupportedException NotAvailable(string _Name) { return new NotSupportedException("Resource " + _Name + " is not available."); }
        }

        /// <summary>The G address of the spindle stop decoder (ISOLanguageBase.StopAndActivateSpindle.cs).</summary>
        private static class Ptr
        {
            internal static readonly Address G = new Address("G");

            internal sealed class Address
            {
                private readonly string name;

                internal Address(string _Name) { this.name = _Name; }

                /// <summary>The address letter.</summary>
                internal string GetName() { return this.name; }

                /// <summary>Whether the editor filters the words of this address once decoded (a setting not in the source).</summary>
                internal bool IsMarkedToFilter { get { throw new NotSupportedException("Setting IsMarkedToFilter is not available."); } }
            }
        }

        /// <summary>The delimiter the ISO code elements put around a word (not in the source).</summary>
        private static class ISOCodeElementBase
        {
            internal static string IsOISODelimiter { get { throw new NotSupportedException("Constant IsOISODelimiter is not available."); } }
        }

        /// <summary>The G codes of the spindle stop decoder, each numbered as its name spells it.</summary>
        private static class Lib
        {
            internal enum PreparatoryFunctions
            {
                G00 = 0,
                G000 = 0,
                G001 = 1,
                G002 = 2,
                G010 = 10,
                G012 = 12,
            }
        }
    }

    /// <summary>Names of the base language's code tables.</summary>
    internal static class BaseLanguageCodeNames
    {
        extension(Enum _Code)
        {
            /// <summary>The number of a code as written after its letter ("G002" gives "002").</summary>
            internal string GetName() { string l_Name = _Code.ToString(); return l_Name.Length > 1 ? l_Name.Substring(1) : l_Name; }
        }
    }
}
