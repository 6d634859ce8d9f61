/*
 * Fills a G964_PP_TrochoidalTurning cycle from parsed code elements. DecodeG964Function walks a
 * dictionary that maps parameter names to lists of code elements and matches each name against
 * sixteen resource strings in an if/else chain. For a matching name, it converts the first code
 * element to a double or an int with GetFunctionParameter and stores the value by name through
 * ParameterSetter on DateRange.AsCycle(G964). It then sets a flag on that same code element
 * through BothHolder63.SetFlag, using an embedded integer read at an offset that belongs to that
 * branch. A name that matches no branch is skipped and has no effect.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Functions Decoding

        /// <summary>
        /// Decodes the G964 
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        public void DecodeG964Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if any other IInterpretableFunction is
            // passed, so only G964_PP_TrochoidalTurning instances may be routed here. A null
            // _Function passes the cast unchanged.
            G964_PP_TrochoidalTurning G964 = (G964_PP_TrochoidalTurning)_Function;
            // Dictionary keys are unique and every branch tests a different name, so each branch
            // runs at most once per call and each named parameter is written at most once.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SingleElement in _SyntaxCodeElements)
            {
                string ParameterName = SingleElement.Key;
                // Each test is an ordinal string equality against a resource string that is read
                // again on every comparison. The first match wins, so one key can reach up to
                // sixteen reads before it matches or falls through.
                if (ParameterName == StringResources.ReadString(4852))
                {
                    // First() throws InvalidOperationException when the list for a matched name is
                    // empty. Any elements after the first are ignored, both for the value and for
                    // the flag.
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // The dictionary key is used as the parameter name for the conversion and for
                    // the store, so the value lands on the cycle parameter whose name equals the
                    // source key. This branch converts the value as a double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    // The flag is true when the embedded Int32 at this offset is non-zero and
                    // false when it is zero. Offsets rise by 4 from branch to branch, from 22800
                    // in the first branch to 22860 in the sixteenth, so the position of a branch
                    // in the chain and its offset move together.
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22800) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9089))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // This is one of four branches that convert to int instead of double. The
                    // generic argument decides the type of the value handed to SetParameter, so
                    // switching a branch between int and double changes what the cycle receives.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<int>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22804) != 0);
                }
                else if (ParameterName == StringResources.ReadString(8338))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // Same steps as the first branch: a double conversion, then a flag from the
                    // slot at 22808, two steps of 4 past the first offset.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22808) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9074))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // Converts as an int. The flag comes from offset 22812, the fourth slot in the
                    // sequence.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<int>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22812) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9077))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22816) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9080))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22820) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9083))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // Converts as an int, as does the branch after it. Together with the second
                    // and fourth branches, these make up the int conversions in this method.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<int>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22824) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9086))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<int>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22828) != 0);
                }
                else if (ParameterName == StringResources.ReadString(7801))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // The resource indexes tested by the chain are not in ascending order; only
                    // the embedded offsets rise steadily, and this branch uses 22832.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22832) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9098))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22836) != 0);
                }
                else if (ParameterName == StringResources.ReadString(9101))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22840) != 0);
                }
                else if (ParameterName == StringResources.ReadString(1480))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    // Like every other branch, this one repeats the same three steps. A change to
                    // how parameters are stored or flagged has to be made in all sixteen places.
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22844) != 0);
                }
                else if (ParameterName == StringResources.ReadString(8329))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22848) != 0);
                }
                else if (ParameterName == StringResources.ReadString(8335))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22852) != 0);
                }
                else if (ParameterName == StringResources.ReadString(2879))
                {
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22856) != 0);
                }
                else if (ParameterName == StringResources.ReadString(3165))
                {
                    // This is the last branch in the chain, with offset 22860. An entry whose key
                    // matches none of the sixteen names falls past it without setting a parameter
                    // or a flag.
                    SyntaxAnalyserCodeElement CodeElement = SingleElement.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(G964), ParameterName, this.GetFunctionParameter<double>(ParameterName, ParameterValueWrapper.Wrap(CodeElement)));
                    BothHolder63.SetFlag(CodeElement, EmbeddedDataReader.ReadInt32(22860) != 0);
                }
            }
        }

        #endregion Functions Decoding
    }
}
