/*
 * Code-behind for a camera user control. It reads its DataContext as a MonitorMainView and
 * implements INotifyPropertyChanged so bindings can observe it.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.MonitorView.Camera
{
    /// <summary>
    /// Logique d'interaction pour MachineCamerasView.xaml
    /// </summary>
    public partial class MachineCamerasView : UserControl, INotifyPropertyChanged
    {
        public MachineCamerasView()
        {
            InitializeComponent();
        }

        public MonitorMainView MainView
        {
            // A direct cast, so reading this throws if DataContext holds another type.
            get { return (MonitorMainView)DataContext; }
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The local copy keeps the handler from turning null between the check and the call if
            // the last subscriber detaches.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
