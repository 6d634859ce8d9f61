// Names SyntaxAnalyzer.EvoDECO2032_PTO_10.cs uses that exist nowhere else: the literals of its tables and decoders (not in
// the source: reading one throws, like the other hidden readers), the channel variables it adds, the pass-through M
// functions of its table (classes named nowhere: what they do is not determined, so creating one throws), and the list
// of syntax warnings of the current line (the language's syntax errors).
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco2032PTO_10
{
    public partial class EvoDECO2032PTO_10
    {
        /// <summary>The warnings of the line being decoded; each is recorded in <see cref="ISOLanguageBase.SyntaxErrors"/>.</summary>
        internal LineExceptions CurrentException
        {
            get { return new LineExceptions(this); }
        }

        /// <summary>Records the warnings of a line in the language's syntax errors.</summary>
        internal sealed class LineExceptions
        {
            private readonly ISOLanguageBase language;

            internal LineExceptions(ISOLanguageBase _Language)
            {
                this.language = _Language;
            }

            internal void AddAllLineException(SyntaxException _Exception)
            {
                this.language.SyntaxErrors.Add(_Exception);
            }
        }
    }

    /// <summary>Literals of the pass-through tables and decoders: not part of the source, reading one throws.</summary>
    internal static class Literals
    {
        private static T Missing<T>(string _Name) { throw new NotSupportedException("Literal " + _Name + " is not available."); }

        // variable table, variable numbers and group of the channel variables
        internal static int PTO_CHANNEL { get { return Missing<int>("PTO_CHANNEL"); } }
        internal static int NUM_MAX_CHANNELS { get { return Missing<int>("NUM_MAX_CHANNELS"); } }
        internal static int PTO_NUM_MAX_CHANNELS { get { return Missing<int>("PTO_NUM_MAX_CHANNELS"); } }
        internal static int PTO_NUM_CHANNELS { get { return Missing<int>("PTO_NUM_CHANNELS"); } }
        internal static int PTO_FEED_SETTING_UPPER_LIMIT { get { return Missing<int>("PTO_FEED_SETTING_UPPER_LIMIT"); } }
        internal static string PTO_VARIABLE_GROUP { get { return Missing<string>("PTO_VARIABLE_GROUP"); } }

        // M codes of the pass-through table
        internal static string PTO_M_FUNCTION_1 { get { return Missing<string>("PTO_M_FUNCTION_1"); } }
        internal static string PTO_M_FUNCTION_2 { get { return Missing<string>("PTO_M_FUNCTION_2"); } }
        internal static string PTO_M_FUNCTION_3 { get { return Missing<string>("PTO_M_FUNCTION_3"); } }
        internal static string PTO_M_FUNCTION_4 { get { return Missing<string>("PTO_M_FUNCTION_4"); } }
        internal static string PTO_M_FUNCTION_5 { get { return Missing<string>("PTO_M_FUNCTION_5"); } }
        internal static string PTO_M_FUNCTION_6 { get { return Missing<string>("PTO_M_FUNCTION_6"); } }
        internal static string PTO_M_FUNCTION_7 { get { return Missing<string>("PTO_M_FUNCTION_7"); } }
        internal static string PTO_M_FUNCTION_8 { get { return Missing<string>("PTO_M_FUNCTION_8"); } }
        internal static string PTO_M_FUNCTION_9 { get { return Missing<string>("PTO_M_FUNCTION_9"); } }
        internal static string PTO_M_FUNCTION_10 { get { return Missing<string>("PTO_M_FUNCTION_10"); } }
        internal static string PTO_M_FUNCTION_11 { get { return Missing<string>("PTO_M_FUNCTION_11"); } }
        internal static string PTO_M_FUNCTION_12 { get { return Missing<string>("PTO_M_FUNCTION_12"); } }
        internal static string PTO_M_FUNCTION_13 { get { return Missing<string>("PTO_M_FUNCTION_13"); } }
        internal static string PTO_M_FUNCTION_14 { get { return Missing<string>("PTO_M_FUNCTION_14"); } }
        internal static string PTO_M_FUNCTION_15 { get { return Missing<string>("PTO_M_FUNCTION_15"); } }
        internal static string PTO_M_FUNCTION_16 { get { return Missing<string>("PTO_M_FUNCTION_16"); } }
        internal static string PTO_M_FUNCTION_17 { get { return Missing<string>("PTO_M_FUNCTION_17"); } }
        // G codes of the main table and parameter letters of the decoders
        internal static string PTO_G900 { get { return Missing<string>("PTO_G900"); } }
        internal static string PTO_G902 { get { return Missing<string>("PTO_G902"); } }
        internal static string PTO_G903 { get { return Missing<string>("PTO_G903"); } }
        internal static string PTO_G908 { get { return Missing<string>("PTO_G908"); } }
        internal static string PTO_G919 { get { return Missing<string>("PTO_G919"); } }
        internal static string PTO_G920 { get { return Missing<string>("PTO_G920"); } }
        internal static string PTO_G923 { get { return Missing<string>("PTO_G923"); } }
        internal static string PTO_G924 { get { return Missing<string>("PTO_G924"); } }
        internal static string PTO_G944 { get { return Missing<string>("PTO_G944"); } }
        internal static string PTO_G945 { get { return Missing<string>("PTO_G945"); } }
        internal static string PTO_ARM { get { return Missing<string>("PTO_ARM"); } }
        internal static string PTO_ARM_OFFSET { get { return Missing<string>("PTO_ARM_OFFSET"); } }
        internal static string PTO_AXIS_POS_1 { get { return Missing<string>("PTO_AXIS_POS_1"); } }
        internal static string PTO_COOLANT_COLLET_PRESSURE { get { return Missing<string>("PTO_COOLANT_COLLET_PRESSURE"); } }
        internal static string PTO_LATCH_OFFSET_1 { get { return Missing<string>("PTO_LATCH_OFFSET_1"); } }
        internal static string PTO_LATCH_OFFSET_2 { get { return Missing<string>("PTO_LATCH_OFFSET_2"); } }
        internal static string PTO_LATCH_OFFSET_3 { get { return Missing<string>("PTO_LATCH_OFFSET_3"); } }
        internal static string PTO_LATCH_OFFSET_4 { get { return Missing<string>("PTO_LATCH_OFFSET_4"); } }
        internal static string PTO_MANIPULATOR_MOVE_SPEED { get { return Missing<string>("PTO_MANIPULATOR_MOVE_SPEED"); } }
        internal static string PTO_MANIPULATOR_SPEED_X1 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_X1"); } }
        internal static string PTO_MANIPULATOR_SPEED_X2 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_X2"); } }
        internal static string PTO_MANIPULATOR_SPEED_X3 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_X3"); } }
        internal static string PTO_MANIPULATOR_SPEED_Y2 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_Y2"); } }
        internal static string PTO_MANIPULATOR_SPEED_Y3 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_Y3"); } }
        internal static string PTO_MANIPULATOR_SPEED_Z2 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_Z2"); } }
        internal static string PTO_MANIPULATOR_SPEED_Z3 { get { return Missing<string>("PTO_MANIPULATOR_SPEED_Z3"); } }
        internal static string PTO_NUM_ARMS { get { return Missing<string>("PTO_NUM_ARMS"); } }
        internal static string PTO_NUM_UNIT { get { return Missing<string>("PTO_NUM_UNIT"); } }
        internal static string PTO_PART_LENGTH { get { return Missing<string>("PTO_PART_LENGTH"); } }
        internal static string PTO_PART_MANIPULATOR_MOVE { get { return Missing<string>("PTO_PART_MANIPULATOR_MOVE"); } }
        internal static string PTO_PIPE_FEED_LEFT_PRESSURE { get { return Missing<string>("PTO_PIPE_FEED_LEFT_PRESSURE"); } }
        internal static string PTO_PIPE_FEED_RIGHT_PRESSURE { get { return Missing<string>("PTO_PIPE_FEED_RIGHT_PRESSURE"); } }
        internal static string PTO_SPINDLE_COOLANT_BACK { get { return Missing<string>("PTO_SPINDLE_COOLANT_BACK"); } }
        internal static string PTO_SPINDLE_COOLANT_LEFT_PRESSURE { get { return Missing<string>("PTO_SPINDLE_COOLANT_LEFT_PRESSURE"); } }
        internal static string PTO_SPINDLE_COOLANT_RIGHT_PRESSURE { get { return Missing<string>("PTO_SPINDLE_COOLANT_RIGHT_PRESSURE"); } }
        internal static string PTO_SYNCHRONIZATION { get { return Missing<string>("PTO_SYNCHRONIZATION"); } }
    }

    /// <summary>Statistics bound of the expression values: not part of the source, reading it throws.</summary>
    internal static class ExpressionMathStatistics
    {
        internal static double UpperValue { get { throw new NotSupportedException("Constant ExpressionMathStatistics.UpperValue is not available."); } }
    }

    /// <summary>A variable of the channels' variable table, with the group it is shown in.</summary>
    public class ChannelVariable : VariableValue
    {
        public ChannelVariable(int _Number, double _Value, string _Group)
            : base(_Number, _Value)
        {
            this.Group = _Group;
        }

        public string Group { get; set; }
    }

    public sealed class M14 : DecoUndeterminedFunction { }
    public sealed class M15 : DecoUndeterminedFunction { }
    public sealed class M19 : DecoUndeterminedFunction { }
    public sealed class M171 : DecoUndeterminedFunction { }
    public sealed class M420 : DecoUndeterminedFunction { }
    public sealed class M462 : DecoUndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// A function of a DECO dialect's table whose class is named nowhere else: what it does is not determined, so
    /// creating one throws (like a holder whose target is not determined).
    /// </summary>
    public abstract class DecoUndeterminedFunction : SimpleFunction
    {
        protected DecoUndeterminedFunction()
        {
            throw new NotSupportedException(this.GetType().Name + ": target not determined");
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData) { throw new NotSupportedException(this.GetType().Name + ": target not determined"); }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) { throw new NotSupportedException(this.GetType().Name + ": target not determined"); }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Resources.Properties
{
    /// <summary>Messages of the dialects: not part of the source, reading one throws.</summary>
    internal static class Resources
    {
        internal static string WARN_CONFLICT_FUNCTION_OCCURRED { get { throw new NotSupportedException("Message WARN_CONFLICT_FUNCTION_OCCURRED is not available."); } }
    }
}
