/*
 * Builds the pair of files to show in a program comparison. Both items check their paths as they
 * are constructed, so Initialize first stops if either one has failed. It then turns each item
 * into an ExtDncFileBase entry; for program items this means parsing the part file and normalizing
 * the ISO code of every line in the main program. When both entries exist but their machine types
 * differ, the list is emptied, IsError is set, and a message shows both types. The view receives
 * ExtDncFiles only when IsError is false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.TISISDiff.DncFile;

namespace Obnotec.TISISDiff.Parameters.CompareParameter
{
    public class CompareParameter : CompareParameterBase
    {
        public CompareParameter(CompareProgramParameterBase _LeftItem, CompareProgramParameterBase _RightItem)
        {

            // Created before Initialize runs, because AddToExtDncFile appends to it. It stays
            // empty when either item has failed.
            this.ExtDncFiles = new List<ExtDncFileBase>();
            this.LeftItem = _LeftItem;
            this.RightItem = _RightItem;

            Initialize();
        }

        public List<ExtDncFileBase> ExtDncFiles { get; set; }

        protected sealed override void Initialize()
        {
            // Each item has already shown its own error message, so this only passes the failure
            // on without showing a second one.
            if (this.LeftItem.IsError || this.RightItem.IsError)
            {
                this.IsError = true;
                return;
            }

            if (this.LeftItem.PathIsExist)
            {
                if (this.RightItem.PathIsExist)
                {
                    // Both sides are read first, as some only know their machine type once their part
                    // file is loaded. Files for different machine types are not compared; both are
                    // rejected and ExtDncFiles ends up empty.
                    AddToExtDncFile(this.LeftItem);
                    AddToExtDncFile(this.RightItem);
                    if (this.LeftItem.MachineType != this.RightItem.MachineType)
                    {
                        this.ExtDncFiles.Clear();
                        this.IsError = true;

                        string _Title = TISIS.Localization.LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_ERROR_TITLE");
                        string _Message = TISIS.Localization.LocalizationManager.GetLocalizedString("COMPARE_MESSAGE_MACHINE_TYPE_MESSAGE");
                        // The message lists both types as "message:LEFT #RIGHT".
                        MessageBox.Show(_Message + ":" + LeftItem.MachineType.ToString() + " #" + RightItem.MachineType.ToString(), _Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the wrapper type from the item's runtime type. A CAM item carries only its path,
        /// file name and project and is not parsed here. A program or Optimove item is parsed, and
        /// if GetPartFile returns null, nothing is added.
        /// </summary>
        private void AddToExtDncFile(CompareItemParameter _Parameter)
        {
            if (_Parameter == null)
                return;

            if (_Parameter is CompareCAMProgramParameter)
            {
                var _CompareParameter = (CompareCAMProgramParameter)_Parameter;
                ExtCAMDncFile _ExtDncFile = new ExtCAMDncFile();
                _ExtDncFile.FilePath = _CompareParameter.Path;
                _ExtDncFile.FileName = System.IO.Path.GetFileName(_CompareParameter.Path);
                _ExtDncFile.Project = _CompareParameter.Project;
                ExtDncFiles.Add(_ExtDncFile);
            }
            else if (_Parameter is CompareProgramParameter)
            {
                var _CompareParameter = (CompareProgramParameter)_Parameter;
                var _PartFile = _CompareParameter.GetPartFile();
                if (_PartFile != null)
                {
                    // Normalize Iso :
                    foreach (var _Line in _PartFile.Programs.First(e => e.MainProgram).ProgramChannels)
                    {
                        // The index starts at 0 again for each line and is passed to the
                        // normalizer by reference. Its value after the call is not used.
                        int _I = 0;
                        _Line.ISOCode = Obnotec.DNCLib.Common.ISOCodeNormalizer.NormalizeISOCode(_Line.ISOCode, ref _I);
                    }

                    // The machine type is copied from the item after parsing, so Optimove items
                    // already carry the type read from the file.
                    var _ExtDncFile = new ExtDncFile();
                    _ExtDncFile.FilePath = _CompareParameter.Path;
                    _ExtDncFile.FileName = System.IO.Path.GetFileName(_CompareParameter.Path);
                    _ExtDncFile.PartFile = _PartFile;
                    _ExtDncFile.MachineType = _CompareParameter.MachineType;
                    ExtDncFiles.Add(_ExtDncFile);
                }
            }

            else if (_Parameter is CompareOptimoveProgramParameter)
            {
                var _CompareParameter = (CompareOptimoveProgramParameter)_Parameter;
                var _PartFile = _CompareParameter.GetPartFile();
                if (_PartFile != null)
                {
                    // Normalize Iso :
                    foreach (var _Line in _PartFile.Programs.First(e => e.MainProgram).ProgramChannels)
                    {
                        int _I = 0;
                        _Line.ISOCode = Obnotec.DNCLib.Common.ISOCodeNormalizer.NormalizeISOCode(_Line.ISOCode, ref _I);
                    }

                    // Identical to the program branch except that it builds an ExtOptimoveFile.
                    ExtDncFileBase _ExtDncFile = new ExtOptimoveFile();
                    _ExtDncFile.FilePath = _CompareParameter.Path;
                    _ExtDncFile.FileName = System.IO.Path.GetFileName(_CompareParameter.Path);
                    _ExtDncFile.PartFile = _PartFile;
                    _ExtDncFile.MachineType = _CompareParameter.MachineType;
                    ExtDncFiles.Add(_ExtDncFile);
                }
            }

        }
    }
}
