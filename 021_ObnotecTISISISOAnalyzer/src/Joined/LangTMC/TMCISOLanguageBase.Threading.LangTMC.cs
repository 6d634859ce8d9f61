// Not determined (each throws NotSupportedException("<Name>: target not determined")):
//   TMCISOLanguageBase.GetZeroSuppression, TMCISOLanguageBase.DecodeG933A/C/D/H/I/J/K/P/Q/R.
// Hidden codes/texts (throw NotSupportedException like the other hidden readers, no values):
//   ThreadingACommandSetter..ThreadingRCommandSetter.Modal, SyntaxTables.*, RuleGui.*.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Members the TMC base language's decoders (TMCISOLanguageBase.DecodeG933Function.cs, .ApplyPassageParameters.cs) call that no part of the class declares.</summary>
    public abstract partial class TMCISOLanguageBase
    {
        #region G933 (TMCISOLanguageBase.DecodeG933Function.cs)

        /// <summary>Whether a parameter is missing or holds no value.</summary>
        protected static bool IsNullOrEmpty(FunctionParameter _Parameter)
        {
            return _Parameter == null || !_Parameter.HasValue;
        }

        /// <summary>Zero suppression applied to the value a G933 word decoder gives; what it does is not in the source.</summary>
        private FunctionParameter<T> GetZeroSuppression<T>(Func<FunctionParameter<T>> _Decoder) { throw new NotSupportedException("GetZeroSuppression: target not determined"); }

        private FunctionParameter<double> DecodeG933A() { throw new NotSupportedException("DecodeG933A: target not determined"); }
        private FunctionParameter<double> DecodeG933C() { throw new NotSupportedException("DecodeG933C: target not determined"); }
        private FunctionParameter<double> DecodeG933D() { throw new NotSupportedException("DecodeG933D: target not determined"); }
        private FunctionParameter<int> DecodeG933H() { throw new NotSupportedException("DecodeG933H: target not determined"); }
        private FunctionParameter<int> DecodeG933I() { throw new NotSupportedException("DecodeG933I: target not determined"); }
        private FunctionParameter<int> DecodeG933J() { throw new NotSupportedException("DecodeG933J: target not determined"); }
        private FunctionParameter<int> DecodeG933K() { throw new NotSupportedException("DecodeG933K: target not determined"); }
        private FunctionParameter<double> DecodeG933P() { throw new NotSupportedException("DecodeG933P: target not determined"); }
        private FunctionParameter<double> DecodeG933Q() { throw new NotSupportedException("DecodeG933Q: target not determined"); }
        private FunctionParameter<double> DecodeG933R() { throw new NotSupportedException("DecodeG933R: target not determined"); }

        /// <summary>
        /// Command setters of the G933 words. The decoder reads each word's element through <c>GetCodeByCommandText</c> and
        /// marks it processed with the setter's <c>Modal</c> flag, a packed constant that is not in the source.
        /// </summary>
        private static class ThreadingACommandSetter
        {
            /// <summary>The code element the command text of a word stands for (the element itself).</summary>
            internal static CodeElement GetCodeByCommandText(CodeElement _CommandText) { return _CommandText; }
            internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingACommandSetter.Modal"); } }
        }

        private static class ThreadingCCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingCCommandSetter.Modal"); } } }
        private static class ThreadingDCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingDCommandSetter.Modal"); } } }
        private static class ThreadingHCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingHCommandSetter.Modal"); } } }
        private static class ThreadingICommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingICommandSetter.Modal"); } } }
        private static class ThreadingJCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingJCommandSetter.Modal"); } } }
        private static class ThreadingKCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingKCommandSetter.Modal"); } } }
        private static class ThreadingPCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingPCommandSetter.Modal"); } } }
        private static class ThreadingQCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingQCommandSetter.Modal"); } } }
        private static class ThreadingRCommandSetter { internal static bool Modal { get { throw TmcValueNotAvailable("ThreadingRCommandSetter.Modal"); } } }

        #endregion

        #region G966 (TMCISOLanguageBase.ApplyPassageParameters.cs)

        /// <summary>A parameter read from the block, or the cycle's current value when the block gives none.</summary>
        protected CodeElement GetFunctionParameter(CodeElement _Parameter, CodeElement _Current)
        {
            return _Parameter ?? _Current;
        }

        /// <summary>Words of the G966 parameters (packed texts, not in the source).</summary>
        private static class SyntaxTables
        {
            internal static string RaggioGrezzoDito { get { throw TmcValueNotAvailable("SyntaxTables.RaggioGrezzoDito"); } }
            internal static string AngoloPiani { get { throw TmcValueNotAvailable("SyntaxTables.AngoloPiani"); } }
            internal static string L4 { get { throw TmcValueNotAvailable("SyntaxTables.L4"); } }
            internal static string SpessoreAggiuntoTornituraGrezza { get { throw TmcValueNotAvailable("SyntaxTables.SpessoreAggiuntoTornituraGrezza"); } }
            internal static string EndPointZ { get { throw TmcValueNotAvailable("SyntaxTables.EndPointZ"); } }
            internal static string AngoloSmusso { get { throw TmcValueNotAvailable("SyntaxTables.AngoloSmusso"); } }
            internal static string LunghezzaSmusso { get { throw TmcValueNotAvailable("SyntaxTables.LunghezzaSmusso"); } }
            internal static string F { get { throw TmcValueNotAvailable("SyntaxTables.F"); } }
            internal static string LatoNumeroInserti { get { throw TmcValueNotAvailable("SyntaxTables.LatoNumeroInserti"); } }
            internal static string NumeroPassaggi { get { throw TmcValueNotAvailable("SyntaxTables.NumeroPassaggi"); } }
            internal static string LunghezzaResiduo { get { throw TmcValueNotAvailable("SyntaxTables.LunghezzaResiduo"); } }
            internal static string Q1 { get { throw TmcValueNotAvailable("SyntaxTables.Q1"); } }
            internal static string Q2 { get { throw TmcValueNotAvailable("SyntaxTables.Q2"); } }
            internal static string GQ { get { throw TmcValueNotAvailable("SyntaxTables.GQ"); } }
            internal static string AnglqLeadIn { get { throw TmcValueNotAvailable("SyntaxTables.AnglqLeadIn"); } }
            internal static string ArrestoCantina { get { throw TmcValueNotAvailable("SyntaxTables.ArrestoCantina"); } }
        }

        /// <summary>Numbers of the editor rules the G966 parameters are tagged with (packed codes, not in the source).</summary>
        private static class RuleGui
        {
            internal static int RaggioGrezzoDito { get { throw TmcValueNotAvailable("RuleGui.RaggioGrezzoDito"); } }
            internal static int AngoloPiani { get { throw TmcValueNotAvailable("RuleGui.AngoloPiani"); } }
            internal static int NumeroBlocchiProfiloConcavo { get { throw TmcValueNotAvailable("RuleGui.NumeroBlocchiProfiloConcavo"); } }
            internal static int SovrametalloBarraGrezza { get { throw TmcValueNotAvailable("RuleGui.SovrametalloBarraGrezza"); } }
            internal static int PisturaConcavaQuotaZ { get { throw TmcValueNotAvailable("RuleGui.PisturaConcavaQuotaZ"); } }
            internal static int AngoloSpigoloSmusso { get { throw TmcValueNotAvailable("RuleGui.AngoloSpigoloSmusso"); } }
            internal static int LunghezzaSmusso { get { throw TmcValueNotAvailable("RuleGui.LunghezzaSmusso"); } }
            internal static int FeedingRate { get { throw TmcValueNotAvailable("RuleGui.FeedingRate"); } }
            internal static int LatoNInserto { get { throw TmcValueNotAvailable("RuleGui.LatoNInserto"); } }
            internal static int NumeroPassateSgrosso { get { throw TmcValueNotAvailable("RuleGui.NumeroPassateSgrosso"); } }
            internal static int LunghezzaResiduo { get { throw TmcValueNotAvailable("RuleGui.LunghezzaResiduo"); } }
            internal static int DistanzApp { get { throw TmcValueNotAvailable("RuleGui.DistanzApp"); } }
            internal static int DistanzDist { get { throw TmcValueNotAvailable("RuleGui.DistanzDist"); } }
            internal static int QuantitaFinale { get { throw TmcValueNotAvailable("RuleGui.QuantitaFinale"); } }
            internal static int AngoloLeadIn { get { throw TmcValueNotAvailable("RuleGui.AngoloLeadIn"); } }
            internal static int ArrestoCantina { get { throw TmcValueNotAvailable("RuleGui.ArrestoCantina"); } }
        }

        #endregion

        private static NotSupportedException TmcValueNotAvailable(string _Name) { return new NotSupportedException("The value of " + _Name + " is not available."); }
    }
}
