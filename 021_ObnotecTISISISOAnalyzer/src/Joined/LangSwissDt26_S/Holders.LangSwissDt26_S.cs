// Holders the SwissDT26NCE_SISO decoders call.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Singletons
{
    internal static partial class AnalyzerMachine
    {
        /// <summary>A machine constant as the parameter the decoder stores (.4): the constant <see cref="ReadConstant(object)"/> reads under that name.</summary>
        internal static global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T> ReadConstant<T>(string _Name)
        {
            return new global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T>(_Name, (T)ReadConstant(_Name));
        }
    }

    internal static partial class Session
    {
        /// <summary>The running session (its CNC type name); what holds it is not shown, so reading it throws.</summary>
        internal static SessionData Instance { get { throw new NotSupportedException("Session.Instance: target not determined"); } }

        internal sealed class SessionData
        {
            internal string CNCTypeName { get; set; }
        }
    }
}

namespace Singletons
{
    // The text of a ManageWithoutMaterial word read as a real in the culture program values are written in
    // (SwissDT26NCE_SISO.PolygoningAndPickOff.cs: SelfHolder117.Combine(InstanceHolder30.Convert(Fern.GetText(element)), DefaultMaterialProvider.Get())).

    internal static partial class Fern
    {
        /// <summary>The value token of a code element (<see cref="Invoke"/>).</summary>
        internal static Token GetText(CodeElement _CodeElement) { return Invoke(_CodeElement); }
    }

    internal static partial class InstanceHolder30
    {
        /// <summary>The text of a token (<see cref="Invoke"/>).</summary>
        internal static string Convert(Token _Token) { return Invoke(_Token); }
    }

    internal static partial class DefaultMaterialProvider
    {
        /// <summary>The culture program values are written in (<see cref="Invoke"/>).</summary>
        internal static IFormatProvider Get() { return Invoke(); }
    }

    internal static partial class SelfHolder117
    {
        /// <summary>A text read as a real in the given culture.</summary>
        internal static double Combine(string _Text, IFormatProvider _Format) { return double.Parse(_Text, _Format); }
    }
}
