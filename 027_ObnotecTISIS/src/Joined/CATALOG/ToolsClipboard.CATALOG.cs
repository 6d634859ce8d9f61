using System.IO;
using System.Text;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The clipboard format under which the tools view cuts, copies and pastes a tool (its XML; the format the view's Copy writes).</summary>
    internal static class ApplicationCommand
    {
        public const string ToolsPasteGcodeType = "TISIS_Tool";
    }

    /// <summary>Helpers of the tools view's clipboard.</summary>
    internal static class Utils
    {
        /// <summary>
        /// A stream over the text, in the UTF-16 encoding a StringWriter's XML declares (the tools
        /// view serialises the tool with a StringWriter).
        /// </summary>
        public static Stream ConvertStringToStream(string _Text)
        {
            return new MemoryStream(Encoding.Unicode.GetBytes(_Text ?? string.Empty));
        }
    }
}
