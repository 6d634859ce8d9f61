/*
 * Describes an error found in the text: a message, an anchored start position, a length and a
 * program channel. Each setter stores the value and then raises PropertyChanged with the
 * property's name, even when the value is unchanged, so bound views refresh on every assignment.
 */
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ISOTextEditor.Errors
{
    public abstract partial class ErrorBase
        : INotifyPropertyChanged
    {
        /// <summary>
        /// An AvalonEdit anchor moves with insertions and deletions, so the start follows edits,
        /// while m_Length is a plain number that edits do not adjust.
        /// </summary>
        private TextAnchor m_StartAnchor;
        private string m_Message;
        private ProgramChannel m_ProgramChannel;
        private int m_Length;

        protected ErrorBase()
            : base()
        {
        }

        public string Message
        {
            get => m_Message;
            set
            {
                m_Message = value;
                OnPropertyChanged();
            }
        }

        public TextAnchor StartAnchor
        {
            get => m_StartAnchor;
            set
            {
                m_StartAnchor = value;
                OnPropertyChanged();
            }
        }

        public int Length
        {
            get => m_Length;
            set
            {
                m_Length = value;
                OnPropertyChanged();
            }
        }

        public ProgramChannel ProgramChannel
        {
            get => m_ProgramChannel;
            set
            {
                m_ProgramChannel = value;
                OnPropertyChanged();
            }
        }


        #region INotifyPropertyChanged Members..
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling setter's name, and copying the event to a local
        /// keeps an unsubscribe between the check and the call from causing a null call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
