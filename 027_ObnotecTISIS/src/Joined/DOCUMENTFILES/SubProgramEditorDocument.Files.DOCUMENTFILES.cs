// What the sub-program editor document's reload and copy-to-siblings paths call:
// the documents queued for removal after a reload, the parts of a sub-program file name
// (number_machine_channel_comment.pgm), the machine a sub-program belongs to, and the text of a
// template (its file's content).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public partial class SubProgramEditorDocument
    {
        private static class PartManager
        {
            /// <summary>Sub-program documents replaced by a reloaded copy, to be removed from the open documents.</summary>
            public static readonly List<SubProgramEditorDocument> SubProgramsToRemove = new List<SubProgramEditorDocument>();
        }

        private static partial class Document
        {
            private static readonly Regex s_SubProgramName = new Regex(@"^[A-Z]?(?<number>\d+)(?:_(?<machine>[^_]*))?(?:_(?<channel>\d+))?(?:_(?<comment>.*))?$");

            /// <summary>
            /// Reads the number, machine number, channel and comment from the name of a sub-program
            /// file (O1234_M1_2_comment.pgm); false when the name does not start with a number.
            /// </summary>
            public static bool ParseSubProgramPath(string _Path, out int _Number, out string _MachineNumber, out int _Channel, out string _Comment)
            {
                _Number = 0;
                _MachineNumber = string.Empty;
                _Channel = 0;
                _Comment = string.Empty;

                Match match = s_SubProgramName.Match(System.IO.Path.GetFileNameWithoutExtension(_Path) ?? "");
                if (!match.Success || !int.TryParse(match.Groups["number"].Value, out _Number))
                {
                    return false;
                }

                _MachineNumber = match.Groups["machine"].Value;
                int.TryParse(match.Groups["channel"].Value, out _Channel);
                _Comment = match.Groups["comment"].Value;
                return true;
            }
        }
    }

    internal static class SubProgramTemplateExtensions
    {
        extension(PartTemplate _Template)
        {
            /// <summary>The text of the template file; empty when it is missing.</summary>
            public string Text
            {
                get { return !string.IsNullOrEmpty(_Template.FilePath) && File.Exists(_Template.FilePath) ? File.ReadAllText(_Template.FilePath) : string.Empty; }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    public partial class SubProgram
    {
        /// <summary>Number of the machine the sub-program file belongs to.</summary>
        public string MachineNumber { get; set; }
    }
}
