/*
 * A WPF tool window that shows a progress title, range, current value and an indeterminate flag,
 * raising PropertyChanged from each setter so anything bound to the window can refresh. Callers
 * set these properties while the window is shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window, INotifyPropertyChanged
    {
        public ProgressWindow()
        {
            InitializeComponent();

            // FindResource throws if the key is not found. Assigning here, after
            // InitializeComponent, replaces any Style set earlier.
            Style = (Style)Application.Current.FindResource("BusyWindowStyle");
            // Centering on the owner only works if Owner is set before the window is shown.
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            WindowStyle = WindowStyle.ToolWindow;
        }

        private string m_strProgressTitle;
        public string ProgressTitle
        {
            get { return m_strProgressTitle; }
            set
            {
                m_strProgressTitle = value;
                OnPropertyChanged();
            }
        }

        private double m_dblMinimum;
        public double Minimum
        {
            get { return m_dblMinimum; }
            set
            {
                m_dblMinimum = value;
                OnPropertyChanged();
            }
        }

        private double m_dblMaximum;
        public double Maximum
        {
            get { return m_dblMaximum; }
            set
            {
                m_dblMaximum = value;
                OnPropertyChanged();
            }
        }

        private double m_dblValue;
        public double Value
        {
            get { return m_dblValue; }
            set
            {
                // Setters neither compare with the old value nor clamp Value to Minimum..Maximum,
                // so every assignment raises PropertyChanged.
                m_dblValue = value;
                OnPropertyChanged();
            }
        }

        private bool m_bIsIndeterminate = false;
        public bool IsIndeterminate
        {
            get { return m_bIsIndeterminate; }
            set
            {
                m_bIsIndeterminate = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying to a local avoids a null call if the last subscriber detaches between the
            // check and the invoke.
            PropertyChangedEventHandler theHandler = this.PropertyChanged;
            if (theHandler != null)
            {
                theHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
