// The new-part opening names the part after its file with the characters a file name can't hold
// replaced: "name".ReplaceSpecialChars("_").
using System.IO;
using System.Text;

namespace Obnotec.TISIS
{
    internal static class StringNames
    {
        /// <summary>The text with every character a file name can't hold replaced by <paramref name="_Replacement"/>.</summary>
        public static string ReplaceSpecialChars(this string _Text, string _Replacement)
        {
            if (_Text == null)
                return null;
            char[] l_Invalid = Path.GetInvalidFileNameChars();
            StringBuilder l_Result = new StringBuilder(_Text.Length);
            foreach (char l_Char in _Text)
            {
                if (System.Array.IndexOf(l_Invalid, l_Char) >= 0)
                    l_Result.Append(_Replacement);
                else
                    l_Result.Append(l_Char);
            }
            return l_Result.ToString();
        }
    }
}
