using System.Windows;
using ISOTracer.Data;

namespace ISOTracer.Windows
{
    /// <summary>
    /// Logique d'interaction pour ISOCodeWindow.xaml
    /// </summary>
    public partial class ISOCodeWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ISOCodeWindow"/> class.
        /// </summary>
        /// <param name="_ISOCode">
        /// The iso code.
        /// </param>
        public ISOCodeWindow(string _ISOCode)
        {
            // ISOCode is set before the DataContext so the first binding already shows the text.
            ISOCode = _ISOCode;
            this.InitializeComponent();

            this.DataContext = this;

            // The code is copied to the clipboard as soon as the window opens; empty or null code
            // is not copied.
            Copy(this.ISOCode);

        }


        /// <summary>
        /// Gets or sets the iso code.
        /// </summary>
        public string ISOCode { get; set; }


        private void CloseButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            this.DialogResult = true;
        }

        private void CopyButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            Copy(this.ISOCode);
        }

        private static void Copy(string _ISOCode)
        {
            if (!string.IsNullOrEmpty(_ISOCode))
            {
                Clipboard.SetText(_ISOCode);
            }
        }
    }
}
