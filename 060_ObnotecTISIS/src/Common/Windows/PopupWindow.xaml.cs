/*
 * Shows a message window with text, a system icon and a button set chosen by a MessageBoxButton
 * value, and records in Result which choice ended it. The constructor stores the display values
 * and resolves the icon. It also lets the application's main window own the popup, unless the
 * popup is that window, and sets the popup as its own DataContext so bindings read its properties.
 * The click handlers set Result and the mCloseAccept flag before closing. The closing handler then
 * turns any close without that flag into Cancel.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Localization;
using TISIS.Localization;

namespace Obnotec.TISIS.Common.Windows
{
    /// <summary>
    /// PopupWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PopupWindow : TISISWindow, INotifyPropertyChanged
    {
        // Attributes

        private bool mCloseAccept;
        /// <summary>
        /// Defaults come from the translation resources; the matching properties below let callers
        /// replace each label.
        /// </summary>
        private string mLocalizedNameYesButton = TISISTranslations.YesLabel;
        private string mLocalizedNameNoButton = TISISTranslations.NoLabel;
        private string mLocalizedNameCancelButton = TISISTranslations.CancelLabel;
        private string mLocalizedNameOkButton = TISISTranslations.OkLabel;

        // Properties

        public string Text { get; private set; }
        public MessageBoxButton Buttons { get; private set; }
        public BitmapSource PopupImage { get; private set; }
        /// <summary>
        /// Stays MessageBoxResult.None, the enum default, until a click handler or the closing
        /// handler assigns it.
        /// </summary>
        public MessageBoxResult Result { get; private set; }

        public string LocalizedNameYesButton
        {
            get => mLocalizedNameYesButton;

            set
            {
                mLocalizedNameYesButton = value;
                // The notification lets a label changed after the window is shown update wherever
                // it is bound.
                OnPropertyChanged(nameof(LocalizedNameYesButton));
            }
        }

        public string LocalizedNameNoButton
        {
            get => mLocalizedNameNoButton;

            set
            {
                mLocalizedNameNoButton = value;
                OnPropertyChanged(nameof(LocalizedNameNoButton));
            }
        }

        public string LocalizedNameCancelButton
        {
            get => mLocalizedNameCancelButton;

            set
            {
                mLocalizedNameCancelButton = value;
                OnPropertyChanged(nameof(LocalizedNameCancelButton));
            }
        }

        public string LocalizedNameOkButton
        {
            get => mLocalizedNameOkButton;

            set
            {
                mLocalizedNameOkButton = value;
                OnPropertyChanged(nameof(LocalizedNameOkButton));
            }
        }

        // Implementations

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Text">Text to display</param>
        /// <param name="_Title">Title of the window (default: "")</param>
        /// <param name="_Buttons">Buttons in the window (default: OK)</param>
        /// <param name="_Icon">Icon to be used (default: Asterisk)</param>
        /// <param name="_ShowCloseButton">Flag indicating, whether the window should display the close button (default: true)</param>
        public PopupWindow(string _Text, string _Title = "", MessageBoxButton _Buttons = MessageBoxButton.OK, MessageBoxImage _Icon = MessageBoxImage.Asterisk, bool _ShowCloseButton = true)
        {
            InitializeComponent();
            Height = Height;
            Width = Width;
            // Example trace: a primary screen height of 1040 gives 1040 / 32 = 32.5; minus a
            // caption button width of 26 gives 6.5.
            Top = SystemParameters.FullPrimaryScreenHeight / 32 - SystemParameters.WindowCaptionButtonWidth;

            Text = _Text;
            Title = _Title;
            Buttons = _Buttons;
            SetIcon(_Icon);
            ShowCloseButton = _ShowCloseButton;

            // A window cannot be its own owner, so the main window shown as a popup keeps no
            // owner.
            if (Application.Current.MainWindow != this)
            {
                Owner = Application.Current.MainWindow;
            }

            // Owner is still null when the application has no main window, so the popup is
            // centered on the screen instead.
            if (Owner == null)
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // While this is false, closing the window counts as Cancel.
            mCloseAccept = false;
            DataContext = this;
        }


        private void SetIcon(MessageBoxImage _Icon)
        {
            try
            {
                // Looks up the enum's name, for example "Question", as a public static property of
                // SystemIcons. A name with no such property, such as None, throws and lands in the
                // catch.
                var lSystemIcon = (System.Drawing.Icon)typeof(SystemIcons).InvokeMember(_Icon.ToString(),
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.GetProperty
                    | System.Reflection.BindingFlags.Public, null, null, null);

                // Int32Rect.Empty converts the whole icon image from its native handle into a WPF
                // BitmapSource.
                Icon = Imaging.CreateBitmapSourceFromHIcon(lSystemIcon.Handle, Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            catch
            {
                // A failed lookup or conversion leaves the window without an icon instead of
                // failing construction.
                Icon = null;
            }
        }

        /// <summary>
        /// Raised when a property value, e.g. a localized button name, changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property.
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The null-conditional call skips raising the event when no one has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void OkOnClick(object _Sender, RoutedEventArgs _E)
        {
            Result = MessageBoxResult.OK;
            // This flag must be set before Close, because Close raises Closing, whose handler
            // would otherwise replace Result with Cancel.
            mCloseAccept = true;
            Close();
        }

        private void CancelOnClick(object _Sender, RoutedEventArgs _E)
        {
            Result = MessageBoxResult.Cancel;
            mCloseAccept = true;
            Close();
        }

        private void YesOnClick(object _Sender, RoutedEventArgs _E)
        {
            Result = MessageBoxResult.Yes;
            mCloseAccept = true;
            Close();
        }

        private void NoOnClick(object _Sender, RoutedEventArgs _E)
        {
            Result = MessageBoxResult.No;
            mCloseAccept = true;
            Close();
        }

        private void PopupWindowOnClosing(object _Sender, System.ComponentModel.CancelEventArgs _E)
        {
            // A close not started by a button, such as the title-bar close button, yields Cancel
            // even when Buttons offers no Cancel button (for example YesNo). The close is never
            // blocked.
            if (!mCloseAccept)
            {
                Result = MessageBoxResult.Cancel;
            }
        }
    }
}
