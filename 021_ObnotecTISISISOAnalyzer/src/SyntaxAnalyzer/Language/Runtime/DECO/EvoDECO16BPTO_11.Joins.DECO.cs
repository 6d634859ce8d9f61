// Names EvoDECO16BPTO_11.cs uses that exist nowhere else: the names it registers its functions and reads its parameters
// under (an enum whose member names are those codes), the function classes its tables create (classes named nowhere:
// what they do is not determined, so creating one throws), the channel variables it sets at start (the channels'
// common variables), its warnings (the language's syntax errors) and the message of its axis warning (not in the
// source: reading it throws).
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco16BPTO_11
{
    public partial class EvoDECO16BPTO_11
    {
        /// <summary>The warnings found while decoding: recorded in <see cref="ISOLanguageBase.SyntaxErrors"/>.</summary>
        private IList<SyntaxException> SyntaxWarnings
        {
            get { return this.SyntaxErrors; }
        }
    }

    /// <summary>The codes of the dialect's functions and parameters: each code is the member's name.</summary>
    internal enum DefaultFunctionNames
    {
        AUX1,
        AUX2,
        AUX3,
        AxeNumLogic,
        AxeType,
        E,
        F,
        Feed,
        G23,
        G24,
        G25,
        G900,
        G901,
        G902,
        G903,
        G908,
        G909,
        G919,
        G920,
        G923,
        G924,
        G935,
        G945,
        MainUFH,
        MainUTH,
        MainUZH,
        N,
        OpSynchroState,
        OpenedWorkPiece,
        P,
        PA,
        PB,
        PC,
        PD,
        PH,
        PJ,
        PX,
        PZ,
        Position,
        Q,
        R,
        S,
        SynchroCameraAngle,
        SynchroCameraOpNumber,
        TakenPart,
        Tool,
        ToolGroup,
        ToolTurret,
        U,
        UserVar1,
        UserVar2,
        V,
        W,
        X,
        X1,
        X2,
        Y,
        Z,
    }

    /// <summary>Message of the axis warning: not in the source, reading it throws.</summary>
    internal static class ExceptionResource
    {
        internal static string INCOHERENT_NUMBER_OF_AXIS_SELECTED { get { throw new NotSupportedException("Message INCOHERENT_NUMBER_OF_AXIS_SELECTED is not available."); } }
    }

    internal static class EvoDECO16BPTO_11Names
    {
        extension(VariableSettings _Variables)
        {
            /// <summary>The channels' common variables, by channel (<see cref="VariableSettings.ChannelVariables"/>).</summary>
            internal IDictionary<int, IDictionary<int, VariableValue>> Channels { get { return _Variables.ChannelVariables; } }
        }

        extension(IDictionary<int, VariableValue> _Variables)
        {
            /// <summary>Sets the variable of the given number; a later value replaces an earlier one.</summary>
            internal void SetVariableValue(int _Number, VariableValue _Value) { _Variables[_Number] = _Value; }
        }
    }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class MAuxFunction : DecoUndeterminedFunction { }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class GFunction : DecoUndeterminedFunction { }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class M03_SpindleDirectRotation : DecoUndeterminedFunction { }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class SynchroCameraAngleFunction : DecoUndeterminedFunction { }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class SynchroCameraOpNumberFunction : DecoUndeterminedFunction { }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class UserVar1Function : DecoUndeterminedFunction { }

    /// <summary>Function of the dialect's tables whose class is named nowhere: creating one throws.</summary>
    public sealed class UserVar2Function : DecoUndeterminedFunction { }
}
