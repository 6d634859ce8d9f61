/*
 * Code-behind for a menu bar control that exposes one bindable flag, HasHelp, which is true only
 * while the current language's LCID equals 12. The constructor subscribes to
 * LocalizationManager.LanguageChanged and makes the control its own DataContext so its XAML binds
 * to HasHelp. It sets the flag before InitializeComponent builds the XAML, and each later language
 * change recomputes the flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Common.Controls.Ribbon;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Controls.MenuBar
{
    /// <summary>
    ///     Interaction logic for MenuBar.xaml
    /// </summary>
    public partial class MenuBar : UserControl, INotifyPropertyChanged
    {
        private bool m_HasHelp;

        public MenuBar()
        {
            LocalizationManager.LanguageChanged += LocalizationManagerOnLanguageChanged;
            DataContext = this;
            HasHelp = LocalizationManager.CurrentLanguage.LCID == 12;
            InitializeComponent();
        }

        public bool HasHelp
        {
            get { return m_HasHelp; }
            set
            {
                // The setter raises PropertyChanged on every assignment, even when the value has
                // not changed.
                m_HasHelp = value;
                OnPropertyChanged();
            }
        }

        private void LocalizationManagerOnLanguageChanged(object _Sender, EventArgs _E)
        {
            HasHelp = LocalizationManager.CurrentLanguage.LCID == 12;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
