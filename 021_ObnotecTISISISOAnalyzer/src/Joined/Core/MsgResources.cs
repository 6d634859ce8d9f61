// Stand-in for the interpreter's message resources (MsgResources), which are not part of the source:
// every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    internal static class MsgResources
    {
        private static string Read(string _Name)
        {
            throw new NotSupportedException("Resource " + _Name + " is not available.");
        }

        internal static string JumpStatementIdentified { get { return Read("JumpStatementIdentified"); } }
        internal static string NoChannelIdentifiedForFunction { get { return Read("NoChannelIdentifiedForFunction"); } }
        internal static string StatementNotIdentifiedAsIDeviceCallFunction { get { return Read("StatementNotIdentifiedAsIDeviceCallFunction"); } }
        internal static string NoProgramEnd01 { get { return Read("NoProgramEnd01"); } }
        internal static string NoProgramEnd02 { get { return Read("NoProgramEnd02"); } }
        internal static string NoProgramEnd03 { get { return Read("NoProgramEnd03"); } }
        internal static string ProgramInstructionEND { get { return Read("ProgramInstructionEND"); } }
        internal static string MachineStopCalled { get { return Read("MachineStopCalled"); } }
    }
}
