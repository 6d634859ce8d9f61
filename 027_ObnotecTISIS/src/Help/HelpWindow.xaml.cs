/*
 * Code-behind for a help window that exposes the page address to display as a bindable property.
 * The window is its own DataContext and implements INotifyPropertyChanged, so XAML bindings to
 * HelpUrl and IsClosed refresh whenever their setters run. The constructor sets a starting
 * address, and closing the window only clears Topmost.
 */
using System;
using Obnotec.TISIS.Common.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Obnotec.TISIS.Help
{
    /// <summary>
    /// Logique d'interaction pour HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : TISISWindow, INotifyPropertyChanged
    {
        private bool m_IsClosed;
        private Uri m_Url;

        public HelpWindow()
            : base()
        {
            InitializeComponent();
            this.DataContext = this;

            this.Topmost = false;
            // Handle the fact that the window is closed
            this.Closed += new System.EventHandler(HelpWindow_Closed);

            // Make sure we have at least one Url when the Help Window is initialized
            HelpUrl = new Uri(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.Combine("Help", "Welcome.htm")));
        }
        private void HelpWindow_Closed(object sender, System.EventArgs e)
        {
            this.Topmost = false;
        }

        public Uri HelpUrl
        {
            get { return m_Url; }
            set
            {
                // Every assignment raises PropertyChanged, even when the value is unchanged.
                m_Url = value;
                OnPropertyChanged();
            }
        }

        public bool IsClosed
        {
            get { return m_IsClosed; }
            set
            {
                m_IsClosed = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copied to a local so that a handler removed on another thread between the null check
            // and the call cannot cause a null invocation; CallerMemberName supplies the calling
            // setter's property name.
            var theHandler = this.PropertyChanged;
            if (theHandler != null)
            {
                theHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
