using System.Collections.Generic;
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Features
{
    /// <summary>
    /// The names NCController calls the program reading with: CheckReady (CheckRecieveReady;
    /// with the wait screen, ExtractActiveProgramInNC), GetSelectedProgram
    /// (GetActiveProgramFromNC) and GetProgram (GetProgramFromNC).
    /// </summary>
    public partial class ProgramGetFeature
    {
        public bool CheckReady(string _ProgramName, out string _Message)
        {
            return CheckRecieveReady(_ProgramName, out _Message);
        }

        public bool CheckReady(WaitScreenInfo _Progress, string _ProgramName)
        {
            return ExtractActiveProgramInNC(_Progress, _ProgramName);
        }

        public short GetSelectedProgram(WaitScreenInfo _Progress, string _ProgramName, out string _TextProgram)
        {
            return GetActiveProgramFromNC(_Progress, _ProgramName, out _TextProgram);
        }

        public short GetProgram(WaitScreenInfo _Progress, string _ProgramName, out string _TextProgram)
        {
            return GetProgramFromNC(_Progress, _ProgramName, out _TextProgram);
        }
    }

    /// <summary>
    /// The names NCController calls the program list with: CheckReady
    /// (CheckGetProgramListReady) and GetProgramList (GetProgramListFromNC).
    /// </summary>
    public partial class ProgramListFeature
    {
        public bool CheckReady(out string _Message)
        {
            return CheckGetProgramListReady(out _Message);
        }

        public short GetProgramList(WaitScreenInfo _Progress, out IList<NCProgramInfo> _ProgramList)
        {
            return GetProgramListFromNC(_Progress, out _ProgramList);
        }
    }
}
