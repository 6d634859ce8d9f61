// The rights checks (in force) and window/state names the program document's plot and
// assistant windows read (ProgramDocumentBase.ISOAssistants.cs), the presetter formula set and catalog refresh of the
// tool manager (DocumentToolManager.cs/.EditToolNumber.cs), and the update bracket of the programs collection.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document
{
    /// <summary>The rights a program document asks (<see cref="RightManager.GetApplicationOption(EnumApplicationOption)"/>).</summary>
    public sealed class DocumentRights
    {
        internal static readonly DocumentRights Current = new DocumentRights();

        /// <summary>True when the user holds the application option for the document.</summary>
        public bool ApplicationHasRights(ProgramDocumentBase _Document, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        /// <summary>True when the user holds the application option.</summary>
        public bool HasRight(object _UserRight, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The rights the document asks.</summary>
        protected DocumentRights Right
        {
            get { return DocumentRights.Current; }
        }

        /// <summary>True when the user holds the application option.</summary>
        protected bool ApplicationHasRights(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        /// <summary>True while the document's file is read-only or being saved.</summary>
        protected bool _FileIsoPartIsBusyOrReadOnly
        {
            get { return this.isReadOnly || this.isSaving; }
        }

        /// <summary>The file name shown in the document's messages.</summary>
        protected string FileNameForMessageBox
        {
            get { return this.FileName; }
        }

        /// <summary>The window the document's dialogs are owned by (the main window).</summary>
        protected Window OwnerWindow
        {
            get { return Application.Current != null ? Application.Current.MainWindow : null; }
        }

        /// <summary>The presetter formulas of the document's machine (the set the document's formulas are taken from).</summary>
        public IList<PresetterFormula> PresetterFormulaSet { get; set; }

        /// <summary>Tells the views that a tool catalog of the document changed.</summary>
        public void RefreshToolCatalog(ToolCatalog _Catalog)
        {
            OnPropertyChanged("ToolCatalogs");
        }
    }

    public static class DocumentRightsExtensions
    {
        private static readonly ConditionalWeakTable<ObservableCollection<Program>, StrongBox<int>> s_UpdateDepths = new ConditionalWeakTable<ObservableCollection<Program>, StrongBox<int>>();

        extension(MachineBase _Machine)
        {
            /// <summary>The presetter formulas of the machine (<see cref="MachineBase.PresetterFormulas"/>).</summary>
            public IList<PresetterFormula> PresetterFormulaSet => _Machine.PresetterFormulas;
        }

        extension(ObservableCollection<Program> _Programs)
        {
            /// <summary>True between BeginUpdate and the matching EndUpdate.</summary>
            public bool IsUpdating => s_UpdateDepths.GetValue(_Programs, _ => new StrongBox<int>()).Value > 0;

            /// <summary>Opens an update bracket on the programs.</summary>
            public void BeginUpdate()
            {
                s_UpdateDepths.GetValue(_Programs, _ => new StrongBox<int>()).Value++;
            }

            /// <summary>Closes an update bracket on the programs.</summary>
            public void EndUpdate()
            {
                StrongBox<int> depth = s_UpdateDepths.GetValue(_Programs, _ => new StrongBox<int>());
                if (depth.Value > 0)
                    depth.Value--;
            }
        }
    }
}
