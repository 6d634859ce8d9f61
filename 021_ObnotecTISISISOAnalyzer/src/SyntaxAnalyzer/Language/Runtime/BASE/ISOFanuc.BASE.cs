using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>The highest variable family number of the language (ISOFanucTypeC.InitProgramVariables): a hidden constant, not available.</summary>
        protected int ValueNumberMaxVar()
        {
            throw new NotSupportedException("ISOLanguageBase.ValueNumberMaxVar: hidden constant, not available.");
        }
    }

    public abstract partial class ISOFanucTypeC
    {
        /// <summary>A program variable with its local number, its number in the program-wide numbering and its initial value.</summary>
        protected static VariableValue CreateVariableValueForInit(int _LocalNumber, int _GlobalNumber, double _Value)
        {
            return new VariableValue(_LocalNumber, _GlobalNumber, _Value);
        }
    }

    public abstract partial class ISOFanucTypeA
    {
        /// <summary>The number of M programs whose variables are set up (ISOFanucTypeA.InitProgramVariables): a hidden constant, not available.</summary>
        private static int nbMProgram
        {
            get { throw new NotSupportedException("ISOFanucTypeA.nbMProgram: hidden constant, not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>The default pause values of the Fanuc A G4 decoder: hidden constants, so like the other readers these throw.</summary>
    internal static class ISO0
    {
        internal static string VARIABLES64 { get { throw new NotSupportedException("ISO0.VARIABLES64: hidden constant, not available."); } }
        internal static string VARIABLES79 { get { throw new NotSupportedException("ISO0.VARIABLES79: hidden constant, not available."); } }
        internal static string VARIABLES85 { get { throw new NotSupportedException("ISO0.VARIABLES85: hidden constant, not available."); } }
    }
}

namespace Singletons
{
    // The G main functions of the Fanuc C table (ISOFanucTypeC.cs), each keyed by a hidden code. Nothing names their classes (the
    // Fanuc A table's readable entries for the same kinds of codes name classes that exist nowhere either), so each holder's target
    // is not determined: Create throws.

    internal static partial class TraceWriter
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("TraceWriter.Create: target not determined"); }
    }

    internal static partial class InstanceHolder1232
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder1232.Create: target not determined"); }
    }

    internal static partial class LoopHolder
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("LoopHolder.Create: target not determined"); }
    }

    internal static partial class Sentinel79
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Sentinel79.Create: target not determined"); }
    }

    internal static partial class SelfHolder0302
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder0302.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0995
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0995.Create: target not determined"); }
    }

    internal static partial class InstanceHolder544
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder544.Create: target not determined"); }
    }

    internal static partial class SelfHolder035
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder035.Create: target not determined"); }
    }

    internal static partial class Usher
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Usher.Create: target not determined"); }
    }

    internal static partial class SingletonHolder1082
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder1082.Create: target not determined"); }
    }

    internal static partial class SelfHolder1062
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder1062.Create: target not determined"); }
    }

    internal static partial class InstanceHolder1228
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder1228.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0743
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0743.Create: target not determined"); }
    }

    internal static partial class TokenHolder49
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("TokenHolder49.Create: target not determined"); }
    }

    internal static partial class ValidatorHolder
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("ValidatorHolder.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0133
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0133.Create: target not determined"); }
    }

    internal static partial class SelfHolder0762
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder0762.Create: target not determined"); }
    }
}
