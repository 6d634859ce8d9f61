using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Enumerations.Localization;
using ISOTracer.Data;
using ISOTracer.Steps;
using ISOTracer.Utilities;

namespace ISOTracer.Windows
{
    /// <summary>
    /// Logique d'interaction pour ISOTracerWindow.xaml
    /// </summary>
    public partial class ISOTracerWindow : TISISWindow, INotifyPropertyChanged
    {
        #region Propriétés

        /// <summary>
        /// Gets the step manager.
        /// </summary>
        public StepManager StepManager { get; set; }



        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ISOTracerWindow"/> class.
        /// </summary>
        public ISOTracerWindow()
        {
            // StepManager is created before the DataContext and InitializeComponent so bindings
            // find it.
            StepManager = new StepManager();

            this.DataContext = this;
            this.InitializeComponent();
        }

        #endregion

        #region Evénements

        /// <summary>
        /// Deletes the temporary images folder and closes the step manager.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void ISOTracerWindowOnClosing(object _Sender, CancelEventArgs _E)
        {
            // Errors are ignored so a missing or locked images folder never stops the window from
            // closing.
            try
            {
                Directory.Delete(Path.Combine(ApplicationConstants.PROGRAMDATA_FOLDER_PATH, "Obnotec/ISOCreator", "Images"), true);
            }
            catch { }
            // The closing event arguments are passed on, giving the step manager the chance to
            // cancel the close.
            this.StepManager.Close(_E);
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
