using System.Collections.ObjectModel;
using ISOTextEditor;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        private bool m_IsModified;

        /// <summary>The editors of the program's channels (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> RelatedEditors
        {
            get { return ProgramEditors; }
        }

        /// <summary>True when the program was changed since it was last saved.</summary>
        public bool IsModified
        {
            get { return m_IsModified; }
            set
            {
                if (m_IsModified == value)
                    return;
                m_IsModified = value;
                OnPropertyChanged(nameof(IsModified));
            }
        }
    }
}
