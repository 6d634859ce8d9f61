// Members the decoders of SwissDT13S_ISO_A (SyntaxAnalyzer/Language/SwissDT13S_ISO_A/*.cs) call under names nothing
// declares. Each forwards to what its name and types point to; where nothing shows the target (machine document values,
// the G947/G948 decoders of this dialect, the defaults of the G990 literals) it throws NotSupportedException
// ("target not determined").
using System;
using System.Collections.Generic;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A
    {
        /// <summary>The default of a real parameter of the G800 block: the parameter under its name, given no value.</summary>
        private static FunctionParameter<double> GetDefaultDoubleValue(string _Name)
        {
            return GetDefaultFunctionParameter<double>(_Name);
        }

        /// <summary>The default of an integer parameter of the G800 block: the parameter under its name, given no value.</summary>
        private static FunctionParameter<int> GetDefaultIntValue(string _Name)
        {
            return GetDefaultFunctionParameter<int>(_Name);
        }

        /// <summary>
        /// True when a decoded value of the G960 block can be used: a parameter that holds a value, or any other value
        /// that is set (the cut direction).
        /// </summary>
        private static bool CanBeHandled(object _Value)
        {
            FunctionParameter lParameter = _Value as FunctionParameter;
            if (lParameter != null)
            {
                return lParameter.HasValue;
            }
            return _Value != null;
        }

        // Machine document values (Constants.AUK.DOC__*) and machine information (Constants.SpindleState_.*): the store
        // they are read from and written to is not shown.
        private static double Get(int _DocumentValue) { throw new NotSupportedException("SwissDT13S_ISO_A.Get: target not determined"); }
        private static void Set(int _DocumentValue, int _Value) { throw new NotSupportedException("SwissDT13S_ISO_A.Set: target not determined"); }
        private static void Set(int _DocumentValue, FunctionParameter<int> _Value, int _SpindleHand, int _RawValue) { throw new NotSupportedException("SwissDT13S_ISO_A.Set: target not determined"); }
        private static double GetMachineInformation(int _Information) { throw new NotSupportedException("SwissDT13S_ISO_A.GetMachineInformation: target not determined"); }

        /// <summary>The default of a G990 literal (LiteralConstants.LIT_*): not determined.</summary>
        private static object GetDefaultParameter(string _Literal) { throw new NotSupportedException("SwissDT13S_ISO_A.GetDefaultParameter: target not determined"); }

        // The decoders this dialect registers for G947 (probes) and G948 (HF spindles): not in its files.
        private void ApplyProbeManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _ProgramContext) { throw new NotSupportedException("SwissDT13S_ISO_A.ApplyProbeManagement: target not determined"); }
        private void ApplyHFSpindleManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _ProgramContext) { throw new NotSupportedException("SwissDT13S_ISO_A.ApplyHFSpindleManagement: target not determined"); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class SwissDT13SNames
    {
        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>The number the element's code element holds (its value text, read as a number).</summary>
            public double ccVal
            {
                get { return double.Parse(_Element.CodeElement.Value.Value, NumberStyles.Float, CultureInfo.InvariantCulture); }
            }

            /// <summary>The kind of the element's code element (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement.Type"/>).</summary>
            public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.EnumCodeElementType ParameterType
            {
                get { return _Element.CodeElement.Type; }
            }
        }

        extension(double)
        {
            /// <summary>True when the value of the parameter is not a number.</summary>
            public static bool IsNaN(FunctionParameter _Parameter)
            {
                return double.IsNaN(Convert.ToDouble(_Parameter.Value, CultureInfo.InvariantCulture));
            }
        }

        extension(string)
        {
            /// <summary>True when the parameter is missing or holds no value.</summary>
            public static bool IsNullOrWhiteSpace(FunctionParameter _Parameter)
            {
                return _Parameter == null || !_Parameter.HasValue;
            }
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>True when the parameter of the function was set and holds a value.</summary>
            public bool IsParameterInitialised(FunctionParameter _Parameter)
            {
                return _Parameter != null && _Parameter.HasValue;
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>The cut direction of an inclined thread milling (G960, address A), as the decoder gives it.</summary>
    public struct CutDirectionType
    {
        public CutDirectionType(int _Value)
        {
            this.Value = _Value;
        }

        public int Value { get; }

        public static explicit operator CutDirectionType(FunctionParameter<int> _Parameter)
        {
            return new CutDirectionType(_Parameter.Value);
        }
    }

    /// <summary>How a subprogram ends (G940 channel 2 sets it to 1); the names of the modes are not shown.</summary>
    public enum SubprogramEndMode
    {
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    internal static partial class Constants
    {
        /// <summary>Machine document values SwissDT13S_ISO_A reads and writes: their numbers are not part of the source.</summary>
        internal static class AUK
        {
            internal static int DOC__k_anphs { get { throw NotAvailable("AUK.DOC__k_anphs"); } }
            internal static int DOC__k_anzabs { get { throw NotAvailable("AUK.DOC__k_anzabs"); } }
            internal static int DOC__mse_ist { get { throw NotAvailable("AUK.DOC__mse_ist"); } }
            internal static int DOC__mvw_ist { get { throw NotAvailable("AUK.DOC__mvw_ist"); } }
            internal static int DOC__v_stk { get { throw NotAvailable("AUK.DOC__v_stk"); } }
            internal static int DOC__w_met_ret_handler { get { throw NotAvailable("AUK.DOC__w_met_ret_handler"); } }
        }

        /// <summary>Machine information SwissDT13S_ISO_A reads: the numbers are not part of the source.</summary>
        internal static class SpindleState_
        {
            internal static int MBG__spz_hand { get { throw NotAvailable("SpindleState_.MBG__spz_hand"); } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class EndOfBarTest
    {
        /// <summary>Feed rate of the end-of-bar test (SwissDT13S_ISO_A).</summary>
        public FunctionParameter<double> FeedRate { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class Pecking
    {
        // I, J and K: Joined/LangSwissDt26_S/Pecking.LangSwissDt26_S.cs.
        // Each address parameter of the G977 block, or an unset parameter of that name when the block gave none.
        public FunctionParameter ZParameter { get { return (FunctionParameter)this.Z ?? new FunctionParameter<double>("Z"); } }
        public FunctionParameter XParameter { get { return (FunctionParameter)this.X ?? new FunctionParameter<double>("X"); } }
        public FunctionParameter YParameter { get { return (FunctionParameter)this.Y ?? new FunctionParameter<double>("Y"); } }
        public FunctionParameter HParameter { get { return (FunctionParameter)this.H ?? new FunctionParameter<double>("H"); } }
        public FunctionParameter IParameter { get { return (FunctionParameter)this.I ?? new FunctionParameter<double>("I"); } }
        public FunctionParameter JParameter { get { return (FunctionParameter)this.J ?? new FunctionParameter<int>("J"); } }
        public FunctionParameter KParameter { get { return this.K ?? new FunctionParameter<int>("K"); } }
        public FunctionParameter LParameter { get { return (FunctionParameter)this.L ?? new FunctionParameter<int>("L"); } }
        public FunctionParameter PParameter { get { return (FunctionParameter)this.P ?? new FunctionParameter<double>("P"); } }
        public FunctionParameter QParameter { get { return (FunctionParameter)this.Q ?? new FunctionParameter<double>("Q"); } }
        public FunctionParameter RParameter { get { return (FunctionParameter)this.R ?? new FunctionParameter<double>("R"); } }
        public FunctionParameter CParameter { get { return (FunctionParameter)this.C ?? new FunctionParameter<double>("C"); } }
        public FunctionParameter DParameter { get { return this.D ?? new FunctionParameter<int>("D"); } }
        public FunctionParameter EParameter { get { return this.E ?? new FunctionParameter<double>("E"); } }
        public FunctionParameter FParameter { get { return (FunctionParameter)this.F ?? new FunctionParameter<double>("F"); } }
    }
}

namespace Singletons
{
    internal static partial class InstanceHolder0745
    {
        /// <summary>A real parameter a program did not give, under a one-letter name (<see cref="CreateDefaultValue(string)"/>).</summary>
        internal static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> CreateDefaultValue(char _Name) { return CreateDefaultValue(char.ToString(_Name)); }
    }

    internal static partial class CompileFunctionHelper
    {
        /// <summary>The multi-line form of a function (SwissDT13S_ISO_A G940/G942): not determined, as the non-generic forms.</summary>
        internal static void CompileMultiLineFunction<T>(T _Function, object _Token) { throw new NotSupportedException("CompileFunctionHelper.CompileMultiLineFunction: target not determined"); }
    }
}
