using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using MindFusion.Diagramming.UI.Wpf;
using Microsoft.Win32;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Machine;
using Obnotec.DNCLib.Zone;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.FileConvertor;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Views.DocumentView.Zone;
using Obnotec.TISIS.Windows;
using Obnotec.DNCLib.ZoneCatalogObject.Data;
using Obnotec.DNCLib.ZoneCatalogObject.Parser;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Documento que contiene un catálogo de zonas
    /// </summary>
    public partial class ZoneCatalogDocument : DocumentBase
    {
        #region Campos
        ZoneCatalog _ZoneCatalog = null;
        string _FileName;
        #endregion
        #region Constructores
        /// <summary>
        /// Constructor
        /// </summary>
        public ZoneCatalogDocument() : base()
        {
            // Starting with an empty name makes the first Save ask for a location.
            FileName = "";
        }
        #endregion
        #region Propiedades

        /// <summary>
        /// Devuelve el ZoneCatalog
        /// </summary>
        public ZoneCatalog ZoneCatalog
        {
            get { return _ZoneCatalog; }
            set
            {
                _ZoneCatalog = value;
                NotifyPropertyChanged("ZoneCatalog");
            }
        }
        #endregion
        #region Métodos privados
        /// <summary>
        /// Busca la vista asociada
        /// </summary>
        ZoneCatalogView GetAndUpdateView()
        {
            ZoneCatalogView view = null;
            // This returns the first open view bound to this document, or null if none is open.
            foreach (ZoneCatalogView v in DockManager.DocumentsSource.OfType<ZoneCatalogView>())
            {
                if (v.ZoneCatalogDocument == this)
                {
                    view = v;
                    break;
                }
            }
            return view;
        }
        #endregion
        #region Métodos públicos
        /// <summary>
        /// Forza que se marque en modificado aunque no realmente el documento no lo haya sido
        /// </summary>
        public override void ForceModified()
        {
            // Setting the graph's modified time to now is how the document is marked as changed.
            ZoneCatalog.Graph.ModifiedTime = DateTime.Now;
        }
        /// <summary>
        /// Devuelve si el documento está modificado
        /// </summary>
        public override bool IsModified
        {
            // This reads through ZoneCatalog, which is null until Open succeeds, so it must not be
            // queried on a new empty document.
            get { return ZoneCatalog.Graph.IsModified; }
        }
        /// <summary>
        /// Guarda el documento en su posición detectada
        /// </summary>
        public override bool Save()
        {
            return SaveFileAs(FileName);
        }
        /// <summary>
        /// Guarda el documento con la posibilidad de elegir dónde colocará el documento y el nombre del archivo
        /// </summary>
        public override bool SaveAs()
        {
            //Guardo el nombre del archivo original
            //Si no se guarda correctamente el archivo, recupero el nombre del archivo original
            string fileNameOriginal = FileName;
            // No name is passed here, so Save As always opens the dialog. If the user cancels, the
            // previous name is restored so the document keeps its former location.
            bool saved = SaveFileAs();
            if (!saved)
                FileName = fileNameOriginal;
            return saved;
        }

        /// <summary>
        /// Guarda el documento
        /// </summary>
        bool SaveFileAs(string _FileName = null)
        {
            bool saved = true;
            // ClearChecker and LogChecker bracket the whole save step, including the cancelled
            // path.
            ClearChecker();
            // A location dialog is shown when the name is empty or whitespace, when its first part
            // matches the temporary directory name (case-insensitive), or when its folder does not
            // exist. Otherwise the given name is kept as is.
            if (string.IsNullOrWhiteSpace(_FileName) || _FileName.GetOnlyFirstName().ToUpperInvariant() == TemporalDirectory.TemporalDirectoryName.ToUpperInvariant() ||
               !Directory.Exists(_FileName.GetOnlyPath()))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = Local.GetValue("save_file_dialog.filter") + "|" + Local.GetValue("save_file_dialog.all_files_filter");

                // The dialog starts in the folder of the current file when there is one.
                if (!string.IsNullOrWhiteSpace(FileName))
                    saveFileDialog.InitialDirectory = FileName.GetOnlyPath();

                bool? newFile = saveFileDialog.ShowDialog();

                // ShowDialog returns false or null when the user closes the dialog without
                // choosing a file. Only an accepted dialog changes FileName.
                if (newFile == null || newFile == false)
                    saved = false;
                else
                    FileName = saveFileDialog.FileName;
            }
            else
            {
                FileName = _FileName;
            }
            LogChecker();
            return saved;
        }

        /// <summary>
        /// Extrae una copia del documento
        /// </summary>
        public void SaveCopy(string _CatalogName)
        {
            Obnotec.DNCLib.ZoneCatalogObject.Parser.DNCZoneCatalogParser.Copy(ZoneCatalog.CatalogPath, ZoneCatalog, _CatalogName);
            // After the copy is written, the current graph counts as unmodified.
            ZoneCatalog.Graph.ResetModified();
        }
        /// <summary>
        /// Extrae una copia del documento en stream
        /// </summary>
        public override void SaveCopy(Stream _Stream)
        {
            string code = Obnotec.DNCLib.ZoneCatalogObject.Parser.DNCZoneCatalogParser.Generate(ZoneCatalog.CatalogPath, ZoneCatalog, ZoneCatalog.CatalogName);

            // Encoding.UTF8.GetBytes writes no byte order mark, so the stream holds only the
            // encoded text.
            byte[] utf8EncodedString = Encoding.UTF8.GetBytes(code);
            _Stream.Write(utf8EncodedString, 0, utf8EncodedString.Length);
        }
        /// <summary>
        /// Guarda el catálogo
        /// </summary>
        public void SaveCatalog(string _CatalogName)
        {
            // The file name and catalog name are both set to the same value.
            FileName = _CatalogName;
            CatalogName = _CatalogName;

            ZoneCatalog.Graph.ResetModified();
        }
        /// <summary>
        /// Abre el documento con los datos de un fichero ya existente y específicando el tipo de máquina
        /// </summary>
        /// <param name="_FileName">El nombre del fichero origen</param>
        /// <param name="_MachineType">Tipo máquina</param>
        /// <param name="_AddToMRU">Si se debe añadir a la lista de archivos recientes</param>
        /// <param name="_NormalizeAfterOpening">Si se debe validar tras abrir. Aunque el valor por defecto es 'false', en algunos casos, como la reposición de aplicaciones, resulta conveniente activarlo</param>
        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening = false)
        {
            try
            {
                DNCParserBase parser = DNCParserBase.CreateParser(_FileName);

                // An unrecognised file returns false without any message. Only exceptions below
                // are logged and shown to the user.
                if (parser == null)
                    return false;

                ZoneCatalog = parser.Parse(_FileName);

                // The machine type is applied to the freshly parsed catalog, so it must follow
                // Parse.
                ZoneCatalog.CurrentMachineTypeSet(_MachineType);
            }
            catch (Exception ex)
            {
                // Any failure while creating the parser, parsing or setting the machine type ends
                // here. FileName and the modified link stay untouched.
                EventsManager.Event(Local.GetValue("general_event_log.document"), ex, 9016, EventLogEntryType.FailureAudit, 5);
                CustomMessageBox.Show(Local.GetValue("open_document_error.message"), Local.GetValue("open_document_error.header"),
                                                     MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // The name is stored only after a successful parse.
            FileName = _FileName;

            // The modified flag is linked to the catalog assigned above, so this must run after
            // ZoneCatalog is set.
            GraphicsManager.LinkModifiedFlag(ZoneCatalog, false);
            return true;
        }

        /// <summary>
        /// Abre un documento con los parámetros origen de un string específicado por el usuario
        /// </summary>
        /// <param name="_FileName"></param>
        /// <param name="_Content"></param>
        /// <param name="_MachineType"></param>
        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            // No aplica!
            return true;
        }
        /// <summary>
        /// Convierte la zona mediante el objeto de conversión
        /// </summary>
        public void ConvertZone()
        {
            GraphicsManager.OptimizeGraphObjects(ZoneCatalog.Graph);

            GraphicsManager.Validate(ZoneCatalog);

            // Clearing the name after conversion makes the next Save ask for a location instead of
            // using the source file.
            FileName = "";

            OptimizeDiagram(ZoneCatalog.Graph);
        }
        #endregion

        protected override string FileNameInternal
        {
            get
            {
                return _FileName;
            }

            set
            {
                _FileName = value;
            }
        }

        /// <summary>
        /// Compara el catálogo a un fichero
        /// </summary>
        public override void CompareFile()
        {
            
        }
    }
}
