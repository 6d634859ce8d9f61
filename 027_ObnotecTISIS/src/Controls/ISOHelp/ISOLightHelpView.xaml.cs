/*
 * Code-behind for a small help view. It exposes a `HelpUrl` dependency property and offers show
 * and hide methods for the web view. It also implements `INotifyPropertyChanged`, and disposing
 * the view disposes its embedded browser.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.ComponentModel;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.Common.Helpers.BackgroundWorkers;

namespace Obnotec.TISIS.Controls.ISOHelp
{
    /// <summary>
    /// Interaction logic for ISOLightHelpView.xaml
    /// </summary>
    public partial class ISOLightHelpView : INotifyPropertyChanged, IDisposable
    {
        #region Construction and destruction

        public ISOLightHelpView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public add-on properties

        /// <summary>
        /// Defaults to `about:blank`, so reading `HelpUrl` before it is set gives an empty page
        /// address instead of null. This single default `Uri` instance is shared by every view.
        /// </summary>
        public static readonly DependencyProperty HelpUrlProperty = DependencyProperty.Register(
            nameof(HelpUrl),
            typeof(Uri),
            typeof(ISOLightHelpView),
            new FrameworkPropertyMetadata(new Uri("about:blank"), FrameworkPropertyMetadataOptions.None));

        #endregion

        #region Public methods

        public void ShowWebView()
        {
        }

        public void HideWebView()
        {
        }

        #endregion

        #region Public properties
        public Uri HelpUrl
        {
            get => (Uri)GetValue(HelpUrlProperty);
            set => SetValue(HelpUrlProperty, value);
        }
        #endregion
        #region Unchanged


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler into a local first, so a subscriber removed on another thread between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var Handler = PropertyChanged;
            Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Disposes `webBrowser` directly. Calling `Dispose` before `InitializeComponent` has
        /// assigned it throws.
        /// </summary>
        public void Dispose()
        {
            webBrowser.Dispose();
        }
        #endregion
    }
}
