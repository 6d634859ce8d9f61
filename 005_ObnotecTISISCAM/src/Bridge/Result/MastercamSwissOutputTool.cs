using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// A TOOL element: its number, index, family, description, offset and variant (members in MastercamSwissOutputTool.MainProgram.cs).
    /// </summary>
    public partial class MastercamSwissOutputTool
    {
        public MastercamSwissOutputTool()
        {
        }
    }
}
