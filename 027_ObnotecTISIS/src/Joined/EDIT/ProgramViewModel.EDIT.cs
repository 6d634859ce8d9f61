// The search dialogs walk a program's open editors under this name.
using System.Collections.ObjectModel;
using ISOTextEditor;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        /// <summary>The program's open channel editors (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> CurrentBlockCollection => ProgramEditors;

        /// <summary>The name of the program (<see cref="Program"/>).</summary>
        public string Name => Program?.Name;

        /// <summary>The program the view model wraps (<see cref="Program"/>).</summary>
        public Obnotec.DNCLib.Part.Data.Program DataEntity => Program;
    }
}
