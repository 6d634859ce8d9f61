/*
 * Holds where one line of part code sits, as a start offset, an end offset and a line number, for
 * bound views that listen through INotifyPropertyChanged. Each setter raises PropertyChanged with
 * its property name on every assignment, even when the value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    ///  Ligne de Code de la pièce
    /// </summary>
    public class CodeLine:
        INotifyPropertyChanged
    {
        private int m_StartOffset;
        public int StartOffset {
            get { return m_StartOffset; }
            set {
                m_StartOffset = value;
                OnPropertyChanged("StartOffset");
            }
        }

        private int m_EndOffset;
        public int EndOffset {
            get { return m_EndOffset; }
            set {
                m_EndOffset = value;
                OnPropertyChanged("EndOffset");
            }
        }

        private int m_LineNumber;
        public int LineNumber {
            get { return m_LineNumber; }
            set {
                m_LineNumber = value;
                OnPropertyChanged("LineNumber");
            }
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
            // The handler is copied to a local before the null check, so a subscriber removed
            // between the check and the call cannot leave a null delegate to invoke.
            var pc = PropertyChanged;

            if(pc != null)
                pc(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
