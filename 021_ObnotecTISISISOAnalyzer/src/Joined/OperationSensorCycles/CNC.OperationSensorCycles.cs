// The CNC input read the G902 machine variants start with (CNC.ReadInput of the M input, IN_M, of the CNC's interpreter
// over a protocol). Members no caller or sibling explains: CNC.ReadInput (the analyzer holds no CNC input image and no
// caller, sibling or type tells where its value would come from). The ids are only passed on: plain enum members.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class CNC
    {
        internal static int ReadInput(int _ProtocolId, PT _Process, int _Input, CNCInput _First, CNCInput _Last) { throw new NotSupportedException("ReadInput: target not determined"); }
    }

    /// <summary>Processes of the CNC an input is read from.</summary>
    internal enum PT
    {
        CNC_INTERP_ID
    }

    /// <summary>Inputs of the CNC (the M input) and their I/O groups.</summary>
    internal enum CNCInput
    {
        IN_M,
        IO_APL_IN_MAIN
    }
}
