// The sub-program line the manager reads from a file name or an exported line
// ("low_high[_comment[_comment]]", optionally after the "programsub:" prefix) and writes back.
using System;

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    public partial class SubProgramManager
    {
        private static readonly char[] mSubProgramLineSeparators = { '_', ',' };

        /// <summary>
        /// Reads the number, path and comments of a sub-program line; false when the line does not
        /// start with a number and a path.
        /// </summary>
        private static bool ExtractSubProgramData(string _Line, out int _LowIndex, out string _LowIndexComment, out int _HightIndex, out string _HightIndexComment)
        {
            _LowIndex = 0;
            _LowIndexComment = "";
            _HightIndex = 0;
            _HightIndexComment = "";
            if (_Line == null)
                return false;

            string lLine = _Line.Trim();
            int lPrefixEnd = lLine.IndexOf(':');
            if (lLine.StartsWith("programsub", StringComparison.OrdinalIgnoreCase) && lPrefixEnd >= 0)
                lLine = lLine.Substring(lPrefixEnd + 1).Trim();

            string[] lParts = lLine.Split(mSubProgramLineSeparators, 4);
            if (lParts.Length < 2 || !int.TryParse(lParts[0].Trim(), out _LowIndex) || !int.TryParse(lParts[1].Trim(), out _HightIndex))
                return false;
            if (lParts.Length > 2)
                _LowIndexComment = lParts[2].Trim();
            if (lParts.Length > 3)
                _HightIndexComment = lParts[3].Trim();
            return true;
        }
    }

    /// <summary>Writes a sub-program line in the shape <see cref="SubProgramManager"/> reads.</summary>
    internal static class LineData
    {
        /// <summary>"low_high", followed by the comments when asked and given.</summary>
        internal static string GetSubProgramString(int _HightIndex, string _LowIndexComment, int _LowIndex, string _HightIndexComment, bool _WithComments)
        {
            string lLine = $"{_LowIndex}_{_HightIndex}";
            if (_WithComments && (!string.IsNullOrEmpty(_LowIndexComment) || !string.IsNullOrEmpty(_HightIndexComment)))
            {
                lLine += $"_{_LowIndexComment}";
                if (!string.IsNullOrEmpty(_HightIndexComment))
                    lLine += $"_{_HightIndexComment}";
            }
            return lLine;
        }
    }
}

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    /// <summary>The answers of <see cref="TISISMessageBox"/> the manager compares with.</summary>
    internal static class TISISMessageBoxResult
    {
        internal const System.Windows.MessageBoxResult OKResult = System.Windows.MessageBoxResult.OK;
    }
}

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    /// <summary>The rights check of the sub-program management control.</summary>
    internal static class Util
    {
        /// <summary>
        /// True when the user is the logged-in user and the rights manager allows the right to him;
        /// any other user is refused.
        /// </summary>
        internal static bool HasRight(object _User, global::TISIS.UserRights.Data.Right.UserRightsEnum _Right)
        {
            var lManager = global::TISIS.UserRights.Data.UserRightsManager.Instance;
            return _User != null && ReferenceEquals(_User, lManager.CurrentUser) && lManager.IsRightAllowed(_Right);
        }
    }
}
