// Parameter helpers the Swiss dialects' decoders call by name inside the dialect class: the parameter a block did not give
// (under its name, as ISOLanguageBase.GetDefaultFunctionParameter makes it) and whether a block gave a parameter.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultParameterValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>The real parameter a block did not give, under its name (<see cref="Singletons.InstanceHolder0745"/>).</summary>
        private static FunctionParameter<double> CreateDefaultValue(string _Name) { return Singletons.InstanceHolder0745.CreateDefaultValue(_Name); }

        /// <summary>Whether the block gave the parameter a value.</summary>
        private static bool GetIsPresent(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> CreateDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>The integer parameter a block did not give, under its name.</summary>
        private static FunctionParameter<int> GetIntValue(string _Name) { return GetDefaultFunctionParameter<int>(_Name); }

        /// <summary>The real parameter a block did not give, under its name.</summary>
        private static FunctionParameter<double> GetDoubleValue(string _Name) { return GetDefaultFunctionParameter<double>(_Name); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultParameterValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>
        /// The code of a machine auxiliary (M) function by its resource id, the key of the M function tables (the base Swiss
        /// tables key the same ids with <see cref="Singletons.StringResources.GetMessage"/>, TMCISOLanguageSwissMachine2Channel.cs).
        /// </summary>
        private string GetAuxMachinerFunctionCode(int _Id) { return Singletons.StringResources.GetMessage(_Id); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>Whether the block gave the parameter a value.</summary>
        private static bool IsAssigned(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

        /// <summary>The real parameter a block did not give, under its name.</summary>
        private static FunctionParameter<double> GetDefaultParameter(string _Name) { return GetDefaultFunctionParameter<double>(_Name); }

        /// <summary>
        /// The code (address) text of a resource id; the decoders compare block keys with it. The same ids name the same
        /// addresses through <see cref="Singletons.StringResources.ReadString"/> in the other dialects (4852, 4855, 2876 ...).
        /// </summary>
        private static string GetCodeConstants(int _Id) { return Singletons.StringResources.ReadString(_Id); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>The code element a parameter is read from (the decoders pass it to GetFunctionParameter with the block key).</summary>
        private static Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement GetParameterPattern(Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement _Element) { return _Element.CodeElement; }

        /// <summary>Whether the decoder stored no value for the parameter (neither decoded nor written as a default).</summary>
        private static bool IsEmpty<T>(DecodedParameter<T> _Parameter) { return _Parameter == null || _Parameter.Parameter == null || !_Parameter.Parameter.HasValue; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A
    {
        /// <summary>The parameter a block did not give, under its name.</summary>
        private static FunctionParameter<T> GetDefaultParameterValue<T>(string _Name) { return ISOLanguageBase.GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>The block key of a decoded entry (the address the decoder compares and reads the parameter under).</summary>
        private static string GetSyntaxCodeElementFunctionName(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _Entry) { return _Entry.Key; }

        /// <summary>The first code element of a decoded entry (the one the decoders read).</summary>
        private static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement GetFirstSyntaxCodeElement(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _Entry) { return System.Linq.Enumerable.First(_Entry.Value); }
    }
}
