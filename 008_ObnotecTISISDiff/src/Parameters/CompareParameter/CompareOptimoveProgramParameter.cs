/*
 * One side of a comparison that reads an Optimove part file with a PTOParser. The constructor
 * checks the file and shows an error box if it is missing. GetPartFile then parses the file, takes
 * the machine type from it, and fills it with the template definitions held by the template
 * manager for the given view model. It also resets each line of the main program to its original
 * text. MachineType is only known after GetPartFile has run.
 */
using System.IO;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Templates;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{
    public class CompareOptimoveProgramParameter : CompareProgramParameterBase
    {

        public CompareOptimoveProgramParameter(string _Path, MainViewModel _MainViewModel)
        {
            this.Path = _Path;
            // Kept only so that GetPartFile can look up the template manager instance for this
            // view model.
            this._MainViewModel = _MainViewModel;
            this.Initialize();
        }

        private PTOParser Parser { get; set; }
        private MainViewModel _MainViewModel { set; get; }

        /// <summary>
        /// Sealed because the constructor calls it, so later subclasses cannot replace it. Unlike
        /// CompareProgramParameter, it does not read the machine type here.
        /// </summary>
        protected sealed override void Initialize()
        {
            if (File.Exists(this.Path))
            {
                this.PathIsExist = true;
                this.Parser = new PTOParser();
            }
            else
            {
                this.IsError = true;
                this.PathIsExist = false;
                var _Title = LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_ERROR_TITLE");
                var _Result =
                    MessageBox.Show(
                        LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_FILE_NOT_FOUND_MESSAGE") +
                        "\r\n" + this.Path, _Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;

            }
        }

        public override PartFile GetPartFile()
        {
            if (this.Parser != null)
            {
                if (this.PathIsExist)
                {
                    var _PartFile = this.Parser.Parse(this.Path);

                    // This must run before CompareParameter compares machine types, which is why
                    // both sides are parsed first.
                    this.MachineType = _PartFile.Informations.MachineType;
                    PTOTemplateManager.InstanceOf(_MainViewModel).FillFileWithTemplateDefinition(_PartFile);

                    // Copying OriginalText into ISOCode gives the normalization in
                    // CompareParameter the raw line to start from.
                    foreach (var _Line in _PartFile.Programs.FirstOrDefault(e => e.MainProgram).ProgramChannels)
                    {
                        _Line.ISOCode = _Line.OriginalText;
                    }

                    return _PartFile;
                }
            }
            return null;
        }

    }
}
