using System.IO;

namespace Obnotec.DNCLib.ThpArticleModel.Parser
{
    /// <summary>
    /// Reading of a tool-holder package file as the parser uses it: the whole text at once.
    /// </summary>
    public abstract partial class DNCParserBase
    {
        protected static string ReedFile(string _FileName)
        {
            return File.ReadAllText(_FileName);
        }
    }

    /// <summary>
    /// The machine type of a tool-holder package taken from its file name, which names the
    /// machine type (for example SWISSGT26_6.thp); any other name gives UNKNOWN.
    /// </summary>
    public partial class DNCParserFactory
    {
        private static EnumMachineType IdentifyMachineTypeFromFileName(string _FileName)
        {
            EnumMachineType machineType;
            if (System.Enum.TryParse(Path.GetFileNameWithoutExtension(_FileName), true, out machineType))
            {
                return machineType;
            }
            return EnumMachineType.UNKNOWN;
        }
    }
}
