/*
 * Holds one wizard step: the step's control, its wizard interface and its 1-based position. It
 * raises PropertyChanged whenever IsVisited is set, so bound step headers can refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace ISOTracer.Controls.Wizard
{
    public class WizardItem : INotifyPropertyChanged
    {
        private bool m_IsVisited;
        public short Number { get; set; }

        public UserControl View { get; set; }

        public IWizardView WizardView { get; set; }

        public bool IsVisited
        {
            get => m_IsVisited;
            set
            {
                m_IsVisited = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
}
