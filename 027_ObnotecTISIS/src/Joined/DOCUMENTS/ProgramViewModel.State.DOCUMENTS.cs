using System.Collections.ObjectModel;
using ISOTextEditor;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        private bool m_IsModifiedDOC;

        /// <summary>The editors of the program's channels (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> RelatedEditors
        {
            get { return ProgramEditors; }
        }

        /// <summary>True when the program was changed since it was last saved.</summary>
        public bool IsModified
        {
            get { return m_IsModifiedDOC; }
            set
            {
                if (m_IsModifiedDOC == value)
                    return;
                m_IsModifiedDOC = value;
                OnPropertyChanged(nameof(IsModified));
            }
        }
    }
}
