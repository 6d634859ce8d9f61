// What the PTO document's open and create-from-template paths (PTODocument.Open/.CreateFromTemplate) call:
// the evaluation of the part's expressions (its variables), the sector-to-sector (SPC) command state
// taken from the machine of the opened file (MachineTable.MachineManager.SelectMachine), the part
// file helpers that adjust the macros and refresh the parameters on the current page, the variable
// helper run when a variable's aggregation changes, and the operation selected in the index.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ISOAnalyzer.Utilities;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private Obnotec.TISIS.Database.MachineBase m_SectorToSectorMachine;

        /// <summary>Computes the values of the part's variables (the expressions of its programs read them).</summary>
        public void GetIfExpressionResult()
        {
            if (File != null && File.PartVariables != null)
            {
                PartVariableHelper.ComputeAllVariables(File.PartVariables);
            }
        }

        /// <summary>The machine the sector-to-sector (SPC) command works on; null when the file's machine is unknown.</summary>
        public Obnotec.TISIS.Database.MachineBase SectorToSectorMachine
        {
            get { return m_SectorToSectorMachine; }
        }

        /// <summary>True when the sector-to-sector (SPC) command can be checked: the file's machine is known.</summary>
        public bool CanSectorToSector
        {
            get { return m_SectorToSectorMachine != null; }
        }

        /// <summary>The sector-to-sector (SPC) check box follows the machine of the opened file.</summary>
        public void SectorToSectorCommandHandler(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            m_SectorToSectorMachine = _Machine;
            OnPropertyChanged(nameof(SectorToSectorMachine));
            OnPropertyChanged(nameof(CanSectorToSector));
        }

        private static partial class PartFileHelper
        {
            /// <summary>
            /// Adjusts the part's macros to those of its template. What the adjustment rewrites in
            /// the part is given nowhere: a stand-in that throws.
            /// </summary>
            public static void AjusterMacros(PartFile _File)
            {
                throw new NotSupportedException("PartFileHelper.AjusterMacros: the macro adjustment of a part is not in the source.");
            }

            /// <summary>The part's parameters (its variables) are computed again and the page shows them anew.</summary>
            public static void RefreshParameters(PartFile _File, PageViewModel _Page)
            {
                if (_File != null && _File.PartVariables != null)
                {
                    PartVariableHelper.ComputeAllVariables(_File.PartVariables);
                }
                if (_Page != null)
                {
                    _Page.Refresh();
                }
            }
        }

        private static class PartVariableHelperSgs
        {
            /// <summary>
            /// The variable's aggregation changed: its value is computed again from its own text
            /// (<see cref="PartVariableHelper.ComputeVariableWithoutException"/>). No caller reads the
            /// flag otherwise than false; it is not read.
            /// </summary>
            public static void PartVariableValueAggregationChanged(PartVariableValue _Variable, bool _Modified)
            {
                if (_Variable == null)
                    return;
                _Variable.ComputedValue = PartVariableHelper.ComputeVariableWithoutException(_Variable, new List<PartVariableValue> { _Variable });
            }
        }
    }

    /// <summary>The page (view model) the main window shows; its views read the part's parameters.</summary>
    public class PageViewModel : INotifyPropertyChanged
    {
        /// <summary>The page shown (null while none is).</summary>
        public static PageViewModel Current { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Every binding of the page reads its values again.</summary>
        public void Refresh()
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(string.Empty));
            }
        }
    }

    /// <summary>The machines of the files (<see cref="MachineManager"/>).</summary>
    public static class MachineTable
    {
        private static readonly FileMachineManager s_MachineManager = new FileMachineManager();

        public static FileMachineManager MachineManager
        {
            get { return s_MachineManager; }
        }
    }

    /// <summary>Finds the machine a file is opened with.</summary>
    public sealed class FileMachineManager
    {
        /// <summary>The machine of the open program document of the file; null when no open document has that file.</summary>
        public Obnotec.TISIS.Database.MachineBase SelectMachine(string _FileName)
        {
            MainViewModel main = MainViewModel.Instance;
            if (main == null || main.Documents == null || string.IsNullOrEmpty(_FileName))
                return null;
            ProgramDocumentBase document = main.Documents.OfType<ProgramDocumentBase>()
                .FirstOrDefault(d => string.Equals(d.FileName, _FileName, StringComparison.OrdinalIgnoreCase));
            return document != null ? document.Machine : null;
        }
    }
}

namespace Obnotec.TISIS.IndexExtract
{
    /// <summary>The operation selected in the program index.</summary>
    public static class IndexExtractHelper
    {
        /// <summary>The index's selected operation (null while none is selected).</summary>
        public static object SelectedOperation { get; set; }

        public static object GetSelectedOperation()
        {
            return SelectedOperation;
        }
    }
}
