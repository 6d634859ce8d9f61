using Obnotec.TISIS.CAM.Bridge.Result;

namespace Obnotec.TISIS.CAM.Structures
{
    /// <summary>
    /// Reads the result file that Mastercam Swiss writes.
    /// </summary>
    internal static class ResultGetter
    {
        internal static MastercamSwissOutput Get(string _FilePath)
        {
            return MastercamSwissOutputReader.Read(_FilePath);
        }
    }
}
