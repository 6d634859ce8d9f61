// Members the SwissDT26NCE_SISO decoders call that no part of the class declares.
// Throwing members (target not determined): DecodeL613MacroCallParametersInCuttingSpindleC1,
// DecodeL613MacroCallParametersInShiftingSpindleC1, DecodeL614MacroCallParametersInCuttingSpindleC2,
// DecodeL651MacroCallParametersInCuttingSpindleC2, DecodeG914Function, GetElementParameterAsObject,
// GetSwissLanguageElementId, GetSpecificSetting.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Functions.TurboMacros;

    public partial class SwissDT26NCE_SISO
    {
        /// <summary>The angle of cutting the G911 decoder has not set (the parameter is still unset).</summary>
        private static FunctionParameter<double> UndifinedValue { get { return null; } }

        /// <summary>Whether the decoder gave the value (see <see cref="SwissDT26NCEValues.IsGiven"/>).</summary>
        private static bool IsDynamic(object _Value) { return SwissDT26NCEValues.IsGiven(_Value); }
        /// <summary>Whether the decoder gave the value.</summary>
        private static bool CheckIfIsCalled(object _Value) { return SwissDT26NCEValues.IsGiven(_Value); }
        /// <summary>Whether the decoder left the value unset.</summary>
        private static bool IsNotAssigned(object _Value) { return !SwissDT26NCEValues.IsGiven(_Value); }

        private void DecodeL613MacroCallParametersInCuttingSpindleC1(PreparingCuttingChannel1 _Function, int _Element) { throw new NotSupportedException("DecodeL613MacroCallParametersInCuttingSpindleC1: target not determined"); }
        private void DecodeL613MacroCallParametersInShiftingSpindleC1(CalculateShifting _Function, int _Element) { throw new NotSupportedException("DecodeL613MacroCallParametersInShiftingSpindleC1: target not determined"); }
        private void DecodeL614MacroCallParametersInCuttingSpindleC2(PreparingCuttingChannel2 _Function, int _Element) { throw new NotSupportedException("DecodeL614MacroCallParametersInCuttingSpindleC2: target not determined"); }
        private void DecodeL651MacroCallParametersInCuttingSpindleC2(BarFeedAndCuttingChannel2 _Function, int _Element) { throw new NotSupportedException("DecodeL651MacroCallParametersInCuttingSpindleC2: target not determined"); }
        /// <summary>The G907 decoder of the dialect: <see cref="ReadManagementAxisParameters"/> (.8), which nothing else registers.</summary>
        private void DecodeG907Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            this.ReadManagementAxisParameters(_Function, _SyntaxCodeElements, _ProgramContext);
        }
        private void DecodeG914Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw new NotSupportedException("DecodeG914Function: target not determined"); }
        private dynamic GetElementParameterAsObject(int _Element) { throw new NotSupportedException("GetElementParameterAsObject: target not determined"); }
        private string GetSwissLanguageElementId(string _Id) { throw new NotSupportedException("GetSwissLanguageElementId: target not determined"); }
        /// <summary>The real parameter the block did not give, under its address (as the other Swiss dialects make their defaults).</summary>
        private static FunctionParameter<double> GetFunctionParameterDefaultValue(IInterpretableFunction _Function, string _Id) { return GetDefaultFunctionParameter<double>(_Id); }
        private dynamic GetSpecificSetting(string _Name) { throw new NotSupportedException("GetSpecificSetting: target not determined"); }
    }
}
