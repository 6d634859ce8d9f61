/*
 * Splash window that binds to itself, so its XAML can show readiness, progress text, a progress
 * value and the version number. Each settable property stores its value and raises
 * PropertyChanged, so bound elements refresh when startup code updates them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using System.Windows;

namespace Obnotec.TISIS.Splash
{
    public partial class SplashWindow : Window, INotifyPropertyChanged
    {
        private bool _IsReady = false;
        private string _ProgressText;
        private double _ProgressValue;

        #region Constructors

        public SplashWindow()
        {
            this.InitializeComponent();

            // Sets the window itself as the binding source after the XAML is loaded.
            this.DataContext = this;
        }

        #endregion

        #region Properties

        public bool IsReady
        {
            get { return this._IsReady; }
            set
            {
                this._IsReady = value;
                // PropertyChanged is raised even when the value is unchanged.
                this.OnPropertyChanged(nameof(this.IsReady));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        /// <summary>
        /// Read from VersionInfo on each access. No change notice is raised for it.
        /// </summary>
        public string VersionNumber => VersionInfo.ShortVersionNumber;

        public string ProgressText
        {
            get { return this._ProgressText; }
            set
            {
                this._ProgressText = value;
                this.OnPropertyChanged(nameof(this.ProgressText));
            }
        }

        public double ProgressValue
        {
            get { return this._ProgressValue; }
            set
            {
                this._ProgressValue = value;
                // Raising this lets a bound progress display follow each update.
                this.OnPropertyChanged(nameof(this.ProgressValue));
            }
        }

        #endregion
    }
}
