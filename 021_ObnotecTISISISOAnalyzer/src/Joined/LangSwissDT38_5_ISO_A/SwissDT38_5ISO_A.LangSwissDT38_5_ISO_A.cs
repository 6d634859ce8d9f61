// Members the SwissDT38.5 decoders (SwissDT38_5_ISO_A/*.cs) call that the class, its bases and the code elements do not declare.
// Where a member of the class stands for the call it forwards to it; where nothing shows the target the member throws:
//   GetLocalizedErrorMessage, DecodeG940Function, DecodeG942Function, DecodeG915Function(function, axis),
//   ApplyDwellInitialization, ApplyElementInitialization, Search, ISOFanucTypeA.MnemoTechnique,
//   ISOFanucTypeABaseType.FunctionParameter.Create (Holders.Auto.SWISS.cs).
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + ": target not determined"); }

        /// <summary>The value a setting left out of the block falls back on, by its word: not determined.</summary>
        private FunctionParameter<T> GetLocalizedErrorMessage<T>(string _Key) { throw NotDetermined("GetLocalizedErrorMessage"); }

        /// <summary>The stored value of a setting of the input cycles, by its name: not determined.</summary>
        private FunctionParameter<T> Search<T>(string _Name) { throw NotDetermined("Search"); }

        /// <summary>The G940 set-up of a channel: not determined.</summary>
        private void DecodeG940Function(IInterpretableFunction _Function, string _Channel) { throw NotDetermined("DecodeG940Function"); }

        /// <summary>The G942 set-up of a channel: not determined.</summary>
        private void DecodeG942Function(IInterpretableFunction _Function, string _Channel) { throw NotDetermined("DecodeG942Function"); }

        /// <summary>The G915 shift of an axis: not determined.</summary>
        private void DecodeG915Function(IInterpretableFunction _Function, string _Axis) { throw NotDetermined("DecodeG915Function(function, axis)"); }

        /// <summary>Decoder of the dwell variables' initialisation: not determined.</summary>
        private void ApplyDwellInitialization(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw NotDetermined("ApplyDwellInitialization"); }

        /// <summary>Decoder of the element variables' initialisation: not determined.</summary>
        private void ApplyElementInitialization(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw NotDetermined("ApplyElementInitialization"); }

        /// <summary>The end-of-bar test (G914) decoder: the class's <see cref="AddBarTest"/>.</summary>
        private void DecodeG914PrivateFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            this.AddBarTest(_Function, _SyntaxCodeElements, _ProgramContext);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A.Helper
{
    /// <summary>Checks the SwissDT38.5 decoders make on the settings of a function (SwissDT38_5ISO_A.StopAndExtraction.cs).</summary>
    internal static class Helper
    {
        /// <summary>Whether a setting holds a value.</summary>
        internal static bool IsStringDefinedAsObject(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase
    {
        /// <summary>The names of the words of the functions, by the number of their string resource.</summary>
        internal static NamedFunctionIdTable NamedFunctionId { get; } = new NamedFunctionIdTable();

        /// <summary>Names of the words of the functions by string resource number.</summary>
        internal sealed class NamedFunctionIdTable
        {
            internal string this[int _Id] { get { return global::Singletons.StringResources.GetMessage(_Id); } }
        }
    }

    public abstract partial class ISOFanucTypeA
    {
        /// <summary>The mnemonic words of the functions of the dialect: not determined.</summary>
        protected MnemoTechniqueTable MnemoTechnique { get { throw new NotSupportedException("ISOFanucTypeA.MnemoTechnique: target not determined"); } }

        /// <summary>The mnemonic words of the functions, by mnemonic code.</summary>
        protected sealed class MnemoTechniqueTable
        {
            internal IDictionary<string, string> FunctionsMnemoCodes { get { throw new NotSupportedException("MnemoTechniqueTable.FunctionsMnemoCodes: target not determined"); } }
        }
    }

    /// <summary>Parameters a decoder stores on a cycle under their word (SwissDT38_5ISO_A.DecodeG962Function.cs).</summary>
    internal static class CycleParameterValues
    {
        extension(MacroFunctionBase _Cycle)
        {
            internal void SetValueForParameter(string _Name, FunctionParameter _Value)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Value);
            }
        }
    }
}
