// The machine-constant control reads a variable of the current part by name and
// copies a variable's unit text.
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The variable of that name in the part of the current program document (null when there is none).</summary>
        public PartVariableValue GetVariableValue(string _Name)
        {
            PartFile lPart = (GetCurrentDocumentTisisOrDefault() as ProgramDocumentBase)?.PartFile;
            return lPart?.PartVariables?.FirstOrDefault(_Variable => _Variable.Name == _Name);
        }
    }

    internal static class TextCopyExtensions
    {
        /// <summary>A new string with the same characters.</summary>
        public static string Copy(this string _Text)
        {
            return _Text == null ? null : new string(_Text.ToCharArray());
        }
    }
}
