using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ImportCatalog.Logics
{
    /// <summary>
    /// Makes the step views of the catalog import window (ImportCatalogWindow.Show*): the window and
    /// the stored import mode are given once by Initialize, before any step is shown.
    /// </summary>
    internal static class ImportCatalogLogicManager
    {
        internal static ImportCatalogLogicCommon ImportCatalogLogicCommon { get; private set; }

        internal static void Initialize(ImportCatalogWindow _Window, EnumImportCatalogMode _Mode)
        {
            _Window.Mode = _Mode;
            ImportCatalogLogicCommon = new ImportCatalogLogicCommon(_Window);
        }
    }

    /// <summary>
    /// The step views of the import window, each made for the window given to the manager.
    /// </summary>
    internal class ImportCatalogLogicCommon
    {
        private readonly ImportCatalogWindow m_Window;

        internal ImportCatalogLogicCommon(ImportCatalogWindow _Window)
        {
            m_Window = _Window;
        }

        internal ImportCatalogSelectedPartView SelectPartView(ImportCatalogWindow _Window, ProgramDocumentBase _Document)
        {
            return new ImportCatalogSelectedPartView(_Window, _Document);
        }

        internal ImportCatalogMachineSelectionView MachineSelectionView(TRIMachine _Machine, ProgramDocumentBase _Document, ImportCatalogWindow _Window)
        {
            ImportCatalogMachineSelectionView view = new ImportCatalogMachineSelectionView(_Document.MainViewModel, _Document, _Window);
            // The document's first machine is preselected; without one nothing is selected.
            if (_Machine != null)
                view.SelectedMachine = _Machine;
            return view;
        }

        internal ImportCatalogProgramListView MachineProgramListView(ImportCatalogWindow _Window, ProgramDocumentBase _Document, TRIMachine _Machine, double _MaxHeight)
        {
            ImportCatalogProgramListView view = new ImportCatalogProgramListView(_Window, _Document, _Machine, _Window.FileExtensions ?? new ObservableCollection<string>());
            view.MaxHeight = _MaxHeight;
            return view;
        }

        internal ImportCatalogCompareView CompareView(ProgramDocumentBase _Document, string _ProgramName, IEnumerable<string> _FileExtensions)
        {
            return new ImportCatalogCompareView(m_Window, _Document, _ProgramName);
        }

        internal ImportCatalogCompareView CompareView(ProgramDocumentBase _Document, ProgramDocumentBase _NewDocument, IEnumerable<string> _FileExtensions)
        {
            return new ImportCatalogCompareView(m_Window, _Document, _NewDocument);
        }

        /// <summary>
        /// Merges the compared tools into the document without showing the compare step.
        /// </summary>
        internal void SilentMerge(ImportCatalogCompareView _CompareView)
        {
            _CompareView.ImportCatalog();
        }

        internal ImportCatalogChoiceFileView ChoiceFileView(ImportCatalogWindow _Window, ProgramDocumentBase _Document)
        {
            return new ImportCatalogChoiceFileView(_Window, _Document);
        }
    }
}
