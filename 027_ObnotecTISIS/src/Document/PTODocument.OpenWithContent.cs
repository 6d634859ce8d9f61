using System;
using System.Linq;
using System.Windows;
using System.Xml;
using Microsoft.Win32;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.DNCLib.TTFTX.Exception;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Documento por tipo para manejar un PTO
    /// </summary>
    public partial class PTODocument : ProgramDocumentBase
    {
        #region Attributes

        /// <summary>
        /// Filtro predefinido que se pone por defecto en el explorador de archivos de guardar
        /// </summary>
        public static string SAVE_FILE_DIALOG_FILTER
        {
            get { return (Local.Instance.GetLocal(LocalResourceKeys.TranslateDocument.FILTERTYPE) + @"|*" + PTO_FILE_EXTENSION); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Abre un documento y actualiza el modelo de vista de todos sus programas con todos los datos.
        /// </summary>
        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            try
            {
                PartFile _PartFile = PartFileParser.Instance.ParserString(_Content);

                AssignCorrectorSlots(_PartFile);
                Analyzer.Context.PartFile = _PartFile;

                foreach (Program _Program in _PartFile.Programs)
                {
                    // Se han añadido varios programas
                    ProgramViewModel _ProgramViewModel = new ProgramViewModel();
                    _ProgramViewModel.Program = _Program;
                    ProgramContent.Add(_ProgramViewModel);
                }
                // Se toma como seleccionado el primero cargado o, si no hay, el primero de todos
                SelectedProgram = ProgramContent.FirstOrDefault(IsProgramViewModelLoaded) ?? ProgramContent[0];

                // Se actualiza los datos de todos los programas del pto
                foreach (Program _Program in _PartFile.Programs)
                {
                    ApplyProgramChannels(_Program);
                }

                // The compatibility check runs after the view models and channels are set up. When
                // it fails, false is returned and FileInternal, FileName and the recent files list
                // keep their previous values, but the programs already added to ProgramContent
                // remain.
                if (!CheckMachineCompatibility(_PartFile, _MachineType))
                    return false;

                // Solo se asignan los correctores cuyo eje existe en la máquina
                if (_PartFile.TOOL_Correctors != null)
                {
                    foreach (ToolCorrector _ToolCorrector in _PartFile.TOOL_Correctors)
                    {
                        // The loop variable is copied into a local before the lambda captures it.
                        // This keeps each lambda bound to its own corrector whatever the foreach
                        // capture rules are.
                        ToolCorrector _Corrector = _ToolCorrector;
                        // Matching is by exact axis name. A corrector whose axis name matches no
                        // axis in Ramps.Axes is skipped without any warning.
                        Axis _Axis = Ramps.Axes.FirstOrDefault(_Axis2 => _Axis2.Name == _Corrector.AxisName);
                        if (_Axis != null)
                        {
                            CorrectorsTable.SetCorrectorAxisID(_Axis, _Corrector.ID);
                        }
                    }
                }

                // Si hay muchos programas, la validación se trata aparte durante la lectura
                if (Programs.Count > 100)
                {
                    FileValidator.Detach(_PartFile);
                    _PartFile.LoadPrograms(Programs);
                    FileValidator.Reset();
                    FileValidator.Attach(_PartFile);
                }

                _PartFile.FixArticles();

                // Each group of programs sharing a group name is checked with
                // GroupHasOtherFixedSize, and a single failing group rejects the whole file. The
                // file then stays unassigned to FileInternal and FileName stays unchanged.
                if (!_PartFile.Programs.GroupBy(SelectProgramGroupName).All(GroupHasOtherFixedSize))
                {
                    MessageBoxResult _GroupResult = ShowMessage(
                        Local.Instance.GetLocal(LocalResourceKeys.GeneralWindow.MESSAGE_INVALIDPROGRAMGROUPS),
                        Local.Instance.GetLocal(LocalResourceKeys.GeneralWindow.CAPTION_CHANGINGARTICLE),
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                // The change tracker is attached only after FixArticles and the group check. The
                // document is assigned only after every check has passed.
                _PartFile.SetChangeTracker(ChangeTracker.Instance);
                FileInternal = _PartFile;
                SetSelectedProgramError();
            }
            catch (IncompatibleArticlesException _IncompatibleArticlesException)
            {
                Local _Local = Local.Instance;
                // The message is built as localized prefix, source machine type, target machine
                // type and localized suffix, joined by single spaces.
                string _Format = "{0} {1} {2} {3}";
                object[] _Parameters = new object[4];
                _Parameters[0] = _Local.GetLocal(LocalResourceKeys.GeneralWindow.MESSAGE_INCOMPATIBLEMACHINETYPEARTICLE);
                _Parameters[1] = IncompatibleArticlesException.GetMachineType(_IncompatibleArticlesException.SourceProgram);
                _Parameters[2] = IncompatibleArticlesException.GetMachineType(_IncompatibleArticlesException.TargetProgram);
                _Parameters[3] = _Local.GetLocal(LocalResourceKeys.GeneralWindow.MESSAGE_COMPATIBLEMACHINETYPE);

                MessageBoxResult _Result = ShowMessage(string.Format(_Format, _Parameters),
                    _Local.GetLocal(LocalResourceKeys.GeneralWindow.CAPTION_CHANGINGARTICLE),
                    MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
            catch (DNCParserException)
            {
                throw;
            }
            catch (Exception)
            {
                ShowMessage(Local.Instance.GetLocal(LocalResourceKeys.ERR_APP_LOAD),
                    Local.Instance.GetLocal(LocalResourceKeys.GeneralWindow.CAPTION_CHANGINGARTICLE),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            FileName = _FileName;
            // A read-only recent files list is left untouched rather than throwing, and the file
            // still opens.
            if (!Model.RecentFiles.IsReadOnly)
            {
                Model.RecentFiles.Add(_FileName);
            }
            // ClearDirty is called after all loading steps so that the changes made during the
            // load do not mark the document as modified.
            ClearDirty();
            FileValidator.Validate();
            LoadTime = DateTime.Now;
            return true;
        }

        /// <summary>
        /// Permite mostrar el dialogo que permite la importación del TPK o XML de TTFTX
        /// </summary>
        public void ShowImportTTFTXDialog()
        {
            OpenFileDialog _OpenFileDialog = new OpenFileDialog
            {
                Filter = Local.Instance.GetLocal(LocalResourceKeys.MainWindow.IMPORTTTFTXFILTER) + @"|*.tpk;*.xml"
            };

            if (_OpenFileDialog.ShowDialog() == true)
            {
                // Imports chosen from the dialog always request a full analysis and a confirmation
                // message.
                ImportTTFTX(_OpenFileDialog.FileName, true, true);
            }
        }

        /// <summary>
        /// Importa los datos de los programas desde un TTFTX
        /// </summary>
        /// <param name="_RequireFullAnalysis">Indica si hay que analizar siempre los programas</param>
        /// <param name="_ShowConfirmationMessage">Indica si mostrar el mensaje de confirmación.</param>
        public void ImportTTFTX(string _TTFTXFilename, bool _RequireFullAnalysis, bool _ShowConfirmationMessage)
        {
            TTFTXFile _TTFTXFile = null;

            try
            {
                _TTFTXFile = TTFTXFile.FromFile(_TTFTXFilename);
            }
            catch (Exception _Exception)
            {
                // GetBaseException is used because the parsing or XML error may arrive wrapped
                // inside another exception. Only the innermost exception decides which message is
                // shown.
                Exception _BaseException = _Exception.GetBaseException();
                if (_BaseException is TTFTXParsingException)
                {
                    TTFTXParsingException _TTFTXParsingException = _BaseException as TTFTXParsingException;
                    ShowMessage(Local.Instance.GetLocal(_TTFTXParsingException.ResourceKey),
                        Local.Instance.GetLocal(LocalResourceKeys.ImportsTPK.MESSAGE_INVALIDSELECTION),
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (_BaseException is XmlException)
                {
                    XmlException _XmlException = _BaseException as XmlException;
                    // The localized text takes the XML line number as {0} and the line position as
                    // {1}.
                    MessageBoxResult _Result =
                        ShowMessage(string.Format(Local.Instance.GetLocal(LocalResourceKeys.ImportsTPK.MESSAGE_INVALIDXMLFILE),
                                _XmlException.LineNumber, _XmlException.LinePosition),
                            Local.Instance.GetLocal(
                                LocalResourceKeys.ImportsTPK.MESSAGE_INVALIDSELECTION), MessageBoxButton.OK,
                            MessageBoxImage.Error);
                }
                else
                {
                    MessageBoxResult _Result =
                        ShowMessage(Local.Instance.GetLocal(LocalResourceKeys.ImportsTPK.MESSAGE_INVALIDFILE),
                            Local.Instance.GetLocal(
                                LocalResourceKeys.ImportsTPK.MESSAGE_INVALIDSELECTION), MessageBoxButton.OK,
                            MessageBoxImage.Error);
                }
                // After any load failure the method returns without importing, so the overload
                // below only ever receives a file that was read successfully.
                return;
            }

            ImportTTFTX(_TTFTXFile, _RequireFullAnalysis, _ShowConfirmationMessage);
        }

        /// <summary>
        /// Importa los datos de los programas desde un TTFTX
        /// </summary>
        public void ImportTTFTX(TTFTXFile _TTFTXFile, bool _RequireFullAnalysis, bool _ShowConfirmationMessage)
        {
            string _Result = PartFile.ImportCustomData(_TTFTXFile, _RequireFullAnalysis);

            // An empty string from ImportCustomData means success. Any other text is taken as the
            // error message and is shown unchanged.
            if (_Result != "")
            {
                ShowMessage(_Result, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // The confirmation is shown only on success and only when the caller asks for it.
                if (_ShowConfirmationMessage)
                {
                    ShowMessage(Local.Instance.GetLocal(LocalResourceKeys.ImportsTPK.MESSAGE_IMPORTTPK), "",
                        MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        #endregion

        #region PartLib.Interface.Models.Document.DocumentBase

        /// <summary>
        /// Contenido del fichero
        /// </summary>
        protected override PartFile FileInternal
        {
            get { return partFile; }
            set { partFile = value; }
        }

        /// <summary>
        /// Contiene el nombre de fichero que le corresponde para poder cargarse y guardarse correctamente
        /// </summary>
        protected override string FileNameInternal
        {
            get { return fileName; }
            set { fileName = value; }
        }
        #endregion

        #region Interface IWindowDocument

        /// <summary>
        /// Permite guardar un documento preguntando o no por el fichero, dependiendo si no tiene asignada un fichero
        /// </summary>
        public override bool Save()
        {
            return SaveWithDialog(FileName, null);
        }

        /// <summary>
        /// Permite guardar un documento preguntando por el fichero
        /// </summary>
        public override bool SaveAs()
        {
            // The current name is saved first so it can be put back if the dialog is cancelled or
            // the save fails.
            string _Filename = FileName;

            // Si se cancela el Guardar, no se hace nada, mantiene el nombre anterior 
            bool _Result = SaveWithDialog(null, null);
            if (!_Result)
            {
                FileName = _Filename;
            }

            return _Result;
        }

        /// <summary>
        /// Elegir la ruta en el saveas donde guardar el pto
        /// </summary>
        public bool SaveAs(string _Directory)
        {
            string _Filename = FileName;

            // Si se cancela el Guardar, no se hace nada, mantiene el nombre anterior 
            bool _Result = SaveWithDialog(null, _Directory);
            if (!_Result)
            {
                FileName = _Filename;
            }

            return _Result;
        }

        /// <summary>
        /// Filtro para el dialogo de guardar.
        /// </summary>
        public override string SaveFileDialogFilter
        {
            get { return SAVE_FILE_DIALOG_FILTER; }
        }

        #endregion
    }
}
