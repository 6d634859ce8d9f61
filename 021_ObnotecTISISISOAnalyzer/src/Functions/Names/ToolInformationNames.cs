using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The interpreter names the tool position of a tool (Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation) as its slide.
    /// </summary>
    internal static class ToolInformationNames
    {
        extension(ToolInformation _Tool)
        {
            /// <summary><see cref="Position"/> under the name the functions use.</summary>
            internal int Slide
            {
                get { return _Tool.Position; }
                set { _Tool.Position = value; }
            }
        }
    }
}
