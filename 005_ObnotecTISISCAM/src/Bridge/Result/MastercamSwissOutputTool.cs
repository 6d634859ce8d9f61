using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// Has no members, so each TOOL element is read as an empty object and its content is dropped.
    /// </summary>
    public class MastercamSwissOutputTool
    {
        public MastercamSwissOutputTool()
        {
        }
    }
}
