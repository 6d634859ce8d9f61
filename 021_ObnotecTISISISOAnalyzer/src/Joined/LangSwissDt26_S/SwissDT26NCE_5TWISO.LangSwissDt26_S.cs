// Members the SwissDT26NCE_5TWISO decoders call that no part of the class declares.
// Throwing members (target not determined): TextInterpretableFunctionBase__DryRun, TextInterpretableFunctionBase_PrintIfExist,
// DbValue, IsIndexSpindlePresent; the key texts C_Label*,
// _G_*, _PART_DATA, _BLANK_MATERIAL, _FINAL_WORKPIECE_1 are not part of the source (reads throw).
using System;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO
    {
        #region Parameter keys (not part of the source)
        private static string C_LabelD { get { throw NotAvailable("C_LabelD"); } }
        private static string C_LabelL9000 { get { throw NotAvailable("C_LabelL9000"); } }
        private static string C_LabelL9001 { get { throw NotAvailable("C_LabelL9001"); } }
        private static string _G_RotaryCuttingTRANSF { get { throw NotAvailable("_G_RotaryCuttingTRANSF"); } }
        private static string _G_RotaryCuttingCYCLE1 { get { throw NotAvailable("_G_RotaryCuttingCYCLE1"); } }
        private static string _G_RotaryCuttingCYCLE2 { get { throw NotAvailable("_G_RotaryCuttingCYCLE2"); } }
        private static string _G_Q { get { throw NotAvailable("_G_Q"); } }
        private static string _G_R { get { throw NotAvailable("_G_R"); } }
        private static string _PART_DATA { get { throw NotAvailable("_PART_DATA"); } }
        private static string _BLANK_MATERIAL { get { throw NotAvailable("_BLANK_MATERIAL"); } }
        private static string _FINAL_WORKPIECE_1 { get { throw NotAvailable("_FINAL_WORKPIECE_1"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of SwissDT26NCE_5TWISO." + _Name + " is not determined.");
        }
        #endregion

        /// <summary>A parameter holding a value the decoder gives itself (a default written when the block left it out).</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(T _Value)
        {
            return new FunctionParameter<T>(null, _Value);
        }

        /// <summary>Whether the decoder gave the value (see <see cref="SwissDT26NCEValues.IsGiven"/>).</summary>
        private static bool IsValidNumber(object _Value) { return SwissDT26NCEValues.IsGiven(_Value); }
        /// <summary>Whether the decoder gave the variable.</summary>
        private static bool VariableCheck(object _Value) { return SwissDT26NCEValues.IsGiven(_Value); }
        /// <summary>Whether the decoder gave the variable (else the decoder loads its stored setting).</summary>
        private static bool LoadVariable<T>(object _Value) { return SwissDT26NCEValues.IsGiven(_Value); }
        /// <summary>Whether the decoder gave the value.</summary>
        private static bool IsValueHasBeenSet(object _Value) { return SwissDT26NCEValues.IsGiven(_Value); }

        /// <summary>
        /// Stores a decoded parameter on the function under the property of that name (the names are resource texts).
        /// </summary>
        private static void SetPropertyValue(object _Function, string _PropertyName, object _Value)
        {
            PropertyInfo l_Property = _Function.GetType().GetProperty(_PropertyName, BindingFlags.Public | BindingFlags.Instance);
            l_Property.SetValue(_Function, _Value);
        }

        private void TextInterpretableFunctionBase__DryRun(IInterpretableFunction _Function, ProgramContext _Context) { throw new NotSupportedException("TextInterpretableFunctionBase__DryRun: target not determined"); }
        private void TextInterpretableFunctionBase_PrintIfExist(SyntaxAnalyserCodeElement _Element, bool _Value) { throw new NotSupportedException("TextInterpretableFunctionBase_PrintIfExist: target not determined"); }
        private FunctionParameter<T> DbValue<T>(string _Name) { throw new NotSupportedException("DbValue: target not determined"); }
        private bool IsIndexSpindlePresent(FeaturesManagementBase _Features) { throw new NotSupportedException("IsIndexSpindlePresent: target not determined"); }

        /// <summary>The integer parameter the block did not give, under its address (as the other Swiss dialects make their defaults).</summary>
        private static FunctionParameter<int> GetDefaultParameterFromConfigurationBasicTypeAsInt(string _Name) { return GetDefaultFunctionParameter<int>(_Name); }
        /// <summary>The real parameter the block did not give, under its address.</summary>
        private static FunctionParameter<double> GetDefaultParameterFromConfigurationBasicTypeAsDouble(string _Name) { return GetDefaultFunctionParameter<double>(_Name); }
    }
}
