// The visibility of an assistant as the program document hides old repetitive assistants
// and checks whether any current assistant is shown (ProgramDocumentBase.ISOAssistants.cs).
using System.Windows;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        private bool m_IsVisible = true;

        /// <summary>True while the assistant is shown (a new assistant is).</summary>
        public bool IsVisible
        {
            get { return m_IsVisible; }
            set
            {
                m_IsVisible = value;
                OnPropertyChanged(nameof(IsVisible));
                OnPropertyChanged(nameof(Visibility));
            }
        }

        /// <summary>True for an assistant that generates its code repetitively (none unless the assistant says so).</summary>
        public virtual bool IsRepetitive
        {
            get { return false; }
        }

        /// <summary>The assistant's visibility (<see cref="IsVisible"/>).</summary>
        public Visibility Visibility
        {
            get { return m_IsVisible ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
