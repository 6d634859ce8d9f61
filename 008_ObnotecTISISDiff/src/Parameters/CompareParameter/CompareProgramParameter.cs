/*
 * One side of a comparison that reads an ISO program file. The constructor checks the file, asks
 * the parser factory for a parser suited to it and reads its machine type straight from the file,
 * so MachineType is known before any parsing. A missing file or a missing parser sets IsError and
 * shows an error box. GetPartFile later parses the program into a new PartFile.
 */
using System.IO;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{
    public class CompareProgramParameter : CompareProgramParameterBase
    {

        public CompareProgramParameter(string _Path)
        {
            this.Path = _Path;
            this.Initialize();
        }

        private DNCParserBase Parser { get; set; }

        protected sealed override void Initialize()
        {
            if (File.Exists(this.Path))
            {
                this.PathIsExist = true;
                // MachineType is read even when no parser is found, but IsError then blocks any
                // further use of this item.
                this.Parser = DNCParserFactory.GetParserForFile(Path);
                this.MachineType = DNCParserBase.GetMachineType(Path);
                if (this.Parser == null)
                {

                    this.IsError = true;
                    var _Title = LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_ERROR_TITLE");
                    var _Message = LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_CANT_GET_PARSER");
                    var _Result =
                        MessageBox.Show(_Message, _Title + ":" + this.Path, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                this.IsError = true;
                this.PathIsExist = false;
                var _Title = LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_ERROR_TITLE");
                var _Result =
                    MessageBox.Show(LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_FILE_NOT_FOUND_MESSAGE") +
                        "\r\n" + this.Path, _Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns null when no parser was found or the file is missing. Otherwise the parser fills
        /// one program from the file, and that program becomes the only entry in a new PartFile.
        /// </summary>
        public override PartFile GetPartFile()
        {
            if (this.Parser != null)
            {
                if (this.PathIsExist)
                {
                    var PartFile = new PartFile();
                    var _Program = this.Parser.Parse(PartFile, this.Path);

                    foreach (var _Line in _Program.ProgramChannels)
                    {
                        // Resetting each line to its raw text gives the ISO normalization in
                        // CompareParameter the original line to start from.
                        _Line.ISOCode = _Line.OriginalText;
                    }

                    PartFile.Programs.Add(_Program);
                    return PartFile;
                }
            }
            return null;
        }

    }
}
