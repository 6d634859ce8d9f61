// The PTO function classes the PTO language's G table (PtoLanguageBase.Functions.GMain.cs) creates with an argument, but that exist
// nowhere in the code base and whose work nothing in the code shows: declared under the names and constructors the table uses, on
// the UndeterminedFunction of the Swiss group, so creating or interpreting one throws ("target not determined"). The PTO output
// identifiers they are given are hidden constants, so their reader throws like the other constant readers.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public class ChangePtoCurrentDirectionFunction : UndeterminedFunction
    {
        public enum Direction { FORWARD, BACKWARD }

        public ChangePtoCurrentDirectionFunction(Direction _Direction) { this.CurrentDirection = _Direction; }

        public Direction CurrentDirection { get; }
    }

    public class ChangeProgramCurrentSpeedFunction : UndeterminedFunction
    {
        public enum ChangeMode { INCREASE, DECREASE }

        public ChangeProgramCurrentSpeedFunction() { }

        public ChangeProgramCurrentSpeedFunction(ChangeMode _Mode) { this.Mode = _Mode; }

        public ChangeMode? Mode { get; }
    }

    public class ChangeProgramPositionFunction : UndeterminedFunction
    {
        public enum ChangeMode { INCREASE, DECREASE }

        public ChangeProgramPositionFunction() { }

        public ChangeProgramPositionFunction(ChangeMode _Mode) { this.Mode = _Mode; }

        public ChangeMode? Mode { get; }
    }

    public class ChangeBinaryOutputValueFunction : UndeterminedFunction
    {
        public ChangeBinaryOutputValueFunction(int _OutputId) { this.OutputId = _OutputId; }

        public int OutputId { get; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.PtoFunctions
{
    internal static class PtoFunctionsUtils
    {
        internal static int PTO_ID_ACC { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_ACC: hidden constant, not available."); } }
        internal static int PTO_ID_ACC_BUFF_0 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_ACC_BUFF_0: hidden constant, not available."); } }
        internal static int PTO_ID_ACC_BUFF_1 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_ACC_BUFF_1: hidden constant, not available."); } }
        internal static int PTO_ID_ACC_BUFF_2 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_ACC_BUFF_2: hidden constant, not available."); } }
        internal static int PTO_ID_COAST { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_COAST: hidden constant, not available."); } }
        internal static int PTO_ID_CURR_POS_BUFF { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_CURR_POS_BUFF: hidden constant, not available."); } }
        internal static int PTO_ID_CURR_SPD_BUFF { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_CURR_SPD_BUFF: hidden constant, not available."); } }
        internal static int PTO_ID_DCC { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DCC: hidden constant, not available."); } }
        internal static int PTO_ID_DCC_BUFF_0 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DCC_BUFF_0: hidden constant, not available."); } }
        internal static int PTO_ID_DCC_BUFF_1 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DCC_BUFF_1: hidden constant, not available."); } }
        internal static int PTO_ID_DCC_BUFF_2 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DCC_BUFF_2: hidden constant, not available."); } }
        internal static int PTO_ID_DCC_OUT_MODE { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DCC_OUT_MODE: hidden constant, not available."); } }
        internal static int PTO_ID_DEC { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DEC: hidden constant, not available."); } }
        internal static int PTO_ID_DIN_SPEED_REF { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DIN_SPEED_REF: hidden constant, not available."); } }
        internal static int PTO_ID_DIN_SPEED_REF_CHRO { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_DIN_SPEED_REF_CHRO: hidden constant, not available."); } }
        internal static int PTO_ID_JERK { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_JERK: hidden constant, not available."); } }
        internal static int PTO_ID_POS_BUFF_0 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_POS_BUFF_0: hidden constant, not available."); } }
        internal static int PTO_ID_POS_BUFF_1 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_POS_BUFF_1: hidden constant, not available."); } }
        internal static int PTO_ID_POS_BUFF_2 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_POS_BUFF_2: hidden constant, not available."); } }
        internal static int PTO_ID_PROG_POS_1 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_PROG_POS_1: hidden constant, not available."); } }
        internal static int PTO_ID_PROG_POS_2 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_PROG_POS_2: hidden constant, not available."); } }
        internal static int PTO_ID_PROG_POS_3 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_PROG_POS_3: hidden constant, not available."); } }
        internal static int PTO_ID_SPD_BUFF_0 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_SPD_BUFF_0: hidden constant, not available."); } }
        internal static int PTO_ID_SPD_BUFF_1 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_SPD_BUFF_1: hidden constant, not available."); } }
        internal static int PTO_ID_SPD_BUFF_2 { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_SPD_BUFF_2: hidden constant, not available."); } }
        internal static int PTO_ID_TRJ { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_TRJ: hidden constant, not available."); } }
        internal static int PTO_ID_VEL_CE_HOR { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_VEL_CE_HOR: hidden constant, not available."); } }
        internal static int PTO_ID_VEL_CE_VERT { get { throw new NotSupportedException("PtoFunctionsUtils.PTO_ID_VEL_CE_VERT: hidden constant, not available."); } }
    }
}
