/*
 * A WPF touch-keyboard control that binds to itself, loads a keyboard layout from a manifest
 * resource named by KeyboardLayoutName, and turns presses on its special keys into typed text or
 * simulated key strokes through InputSimulator. mKeyboardLayout is rebuilt by CreateKeyboardLayout
 * and pushed into virtualKeyboard.Keyboard by the constructor, the KeyboardMode setter and the
 * KeyboardLayoutName change callback. SelectedCulture rebuilds mNumericalNumberStyle, which the
 * constructor and the KeyboardMode setter then call RequestLanguageChange on. For that reason
 * SelectedCulture must be assigned before KeyboardMode, because mNumericalNumberStyle is null
 * until the culture is first set.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using App.Binding;
using Jace;
using MindFusion.UI.Wpf;
using Obnotec.TISIS.Keyboard.ExternalInterface;
using WindowsInput;
using Button = System.Windows.Controls.Button;
using GridLength = System.Windows.GridLength;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using UserControl = System.Windows.Controls.UserControl;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Logica di interazione per CncKeyboard.xaml
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    public partial class CncKeyboard : UserControl, INotifyPropertyChanged
    {
        #region private

        private EnumKeyboardState mKeyboardState;
        private double mKeyboardHeight;
        private double mToolbarHeight;
        private ObservableCollection<CultureInfo> mCultures;
        private CultureInfo mSelectedCulture;
        /// <summary>
        /// Number style built from the selected culture's language; it stays null until
        /// SelectedCulture is first assigned.
        /// </summary>
        private KeyboardLayout2 mNumericalNumberStyle;
        /// <summary>
        /// Layout built by CreateKeyboardLayout and handed to virtualKeyboard whenever the layout
        /// name or the mode changes.
        /// </summary>
        private KeyboardLayout mKeyboardLayout;
        private EnumKeyboardMode mKeyboardMode;
        private ObservableCollection<EnumKeyboardMode> mKeyboardModes;
        /// <summary>
        /// Created once in the constructor and used by the key-press handler to send text and key
        /// strokes to the window that has focus.
        /// </summary>
        private readonly InputSimulator mInputSimulator;
        private bool mSmartAlwaysExpand;
        
        public static readonly DependencyProperty AutoRepeatProperty;
        private bool mIsMovingEnabled;
        public static readonly DependencyProperty StylusPressEnabledProperty;
        public static readonly DependencyProperty KeyboardLayoutNameProperty;

        #region Constructor and Properties

        static CncKeyboard()
        {
            // Both flags default to false and are stored as dependency properties, so XAML styles
            // and bindings can set them.
            AutoRepeatProperty = DependencyProperty.Register(nameof(AutoRepeat), typeof(bool), typeof(CncKeyboard), new PropertyMetadata(false));
            StylusPressEnabledProperty = DependencyProperty.Register(nameof(StylusPressEnabled), typeof(bool), typeof(CncKeyboard), new PropertyMetadata(false));
            // The metadata default means the first CreateKeyboardLayout call in the constructor
            // reads KeyboardLayoutDefaultName, and every later change of the name runs
            // PropertyChangedCallback.
            KeyboardLayoutNameProperty = DependencyProperty.Register(nameof(KeyboardLayoutName), typeof(string), typeof(CncKeyboard), new PropertyMetadata(KeyboardLayoutDefaultName, PropertyChangedCallback));
        }

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public CncKeyboard()
        {
            InitializeComponent();

            // The XAML binds to this control's own properties, and they raise PropertyChanged so
            // those bindings refresh.
            DataContext = this;
            KeyboardState = Debugger.IsAttached ? EnumKeyboardState.Expanded : EnumKeyboardState.Collapsed;// for designer workspace
            // Runs before KeyboardLayoutName is assigned explicitly, so it builds the layout from
            // the default name.
            CreateKeyboardLayout();

            // Keeps only specific cultures whose uppercased two-letter language code is in
            // CultureUtilities.Supported, ordered by name; for example "de-CH" is looked up as
            // "DE".
            Cultures = new ObservableCollection<CultureInfo>
                    ((
                     from C in CultureUtilities.GetCultures(CultureTypes.SpecificCultures)
                     where CultureUtilities.Supported.Contains(C.TwoLetterISOLanguageName.ToUpper())
                     orderby C.Name
                     select C));
            // Must come before KeyboardMode is set, because the KeyboardMode setter calls
            // RequestLanguageChange on the number style this assignment creates.
            SelectedCulture = CultureInfo.CurrentCulture;
            KeyboardMode = EnumKeyboardMode.Numeric;
            KeyboardModes = new ObservableCollection<EnumKeyboardMode>();
            KeyboardModes.Add(EnumKeyboardMode.Numeric);
            virtualKeyboard.PreviewTouchDown += VirtualKeyboardOnPreviewTouchDown;
            virtualKeyboard.PreviewTouchDown += VirtualKeyboardOnPreviewTouchDown;
            virtualKeyboard.PreviewTouchDown += VirtualKeyboardOnPreviewTouchDown;

            mInputSimulator = new InputSimulator();

            // Moving is enabled only when the reported OS major version is exactly 10.
            IsMovingEnabled = (Environment.OSVersion.Version.Major == 10); // not on win7 period.
            // A dependency property runs its change callback only when the value actually changes,
            // so the layout is rebuilt here only if this name differs from the current one.
            KeyboardLayoutName = KeyboardLayoutSimplePasswordName;
            mNumericalNumberStyle.RequestLanguageChange();
            virtualKeyboard.Keyboard = mKeyboardLayout;
        }

        #endregion

        #region Property change managment

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Auto Repeat Property

        public event EventHandler Collapsed;
        public event EventHandler Expanded;

        public bool AutoRepeat
        {
            get => (bool) GetValue(AutoRepeatProperty);
            set => SetValue(AutoRepeatProperty, value);
        }

        private void VirtualKeyboardOnPreviewTouchDown(object _Sender, TouchEventArgs _TouchEventArgs)
        {
        }

        /// <summary>
        /// Builds the resource name by joining the fixed dictionary string, KeyboardLayoutFolder
        /// and the layout name, then reads that stream from the executing assembly. If the name
        /// lacks KeyboardLayoutExtension, the extension is appended first. Setting
        /// KeyboardLayoutName fires PropertyChangedCallback, which runs this method again with the
        /// completed name and assigns the keyboard before the outer call finishes. For example, "X"
        /// becomes "X" plus the extension, the layout is built in the nested call, and the outer
        /// call then builds it once more.
        /// </summary>
        private void CreateKeyboardLayout()
        {
            var zResourceDictionary = "TouchKeyboard;component/Keyboards.xaml";
            if (!KeyboardLayoutName.EndsWith(KeyboardLayoutExtension))
            {
                KeyboardLayoutName = string.Concat(KeyboardLayoutName, KeyboardLayoutExtension);
            }
            mKeyboardLayout = KeyboardLayout.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Concat(zResourceDictionary, KeyboardLayoutFolder, KeyboardLayoutName)));
        }

        #endregion

        #region Implementation

        /// <summary>
        /// With CallerMemberName, a bare call from a property setter reports that property's name;
        /// the KeyboardMode setter relies on this.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler zPropertyChangedEventHandler = PropertyChanged;
            if (zPropertyChangedEventHandler == null)
            {
                return;
            }
            zPropertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Raises Collapsed with EventArgs.Empty and does nothing when no handler is attached.
        /// </summary>
        protected void OnCollapsed()
        {
            EventHandler zEventHandler = Collapsed;
            if (zEventHandler != null)
            {
                zEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Mirrors OnCollapsed for the Expanded event.
        /// </summary>
        protected void OnExpanded()
        {
            EventHandler zEventHandler = Expanded;
            if (zEventHandler == null)
            {
                return;
            }
            zEventHandler(this, EventArgs.Empty);
        }

        #endregion

        #region Always expand

        /// <summary>
        /// Like the other plain properties here, its setter raises PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public bool AlwaysExpand
        {
            get => mSmartAlwaysExpand;
            set
            {
                mSmartAlwaysExpand = value;
                OnPropertyChanged(nameof(AlwaysExpand));
            }
        }
        
        public EnumKeyboardState KeyboardState
        {
            get => mKeyboardState;

            // ReSharper disable once ValueParameterNotUsed
            set
            {
            }
        }

        #endregion

        #region Height Property

        public double KeyboardHeight
        {
            get => mKeyboardHeight;
            set
            {
                mKeyboardHeight = value;
                OnPropertyChanged(nameof(KeyboardHeight));
            }
        }

        #endregion

        public double ToolbarHeight
        {
            get => mToolbarHeight;
            set
            {
                mToolbarHeight = value;
                OnPropertyChanged(nameof(ToolbarHeight));
            }
        }

        #region Cultures Property


        public ObservableCollection<CultureInfo> Cultures
        {
            get => mCultures;
            set
            {
                mCultures = value;
                OnPropertyChanged(nameof(Cultures));
            }
        }

        #endregion
        
        #region KeyboardModes Property

        public ObservableCollection<EnumKeyboardMode> KeyboardModes
        {
            get => mKeyboardModes;
            set
            {
                mKeyboardModes = value;
                OnPropertyChanged(nameof(KeyboardModes));
            }
        }

        #endregion

        #region KeyboardMode Property

        public EnumKeyboardMode KeyboardMode
        {
            get => mKeyboardMode;
            set
            {
                // The notification is raised before the number style is asked to change language
                // and before the layout is reassigned to virtualKeyboard.
                mKeyboardMode = value;
                OnPropertyChanged();
                mNumericalNumberStyle.RequestLanguageChange();
                virtualKeyboard.Keyboard = mKeyboardLayout;
            }
        }

        #endregion

        #region SelectedCulture Property

        public CultureInfo SelectedCulture
        {
            get => mSelectedCulture;
            // A null value throws when the setter reads TwoLetterISOLanguageName.
            set
            {
                mSelectedCulture = value;
                OnPropertyChanged(nameof(SelectedCulture));
                // The style is rebuilt from the language alone, so "it-IT" and "it-CH" both
                // produce the style for "it".
                mNumericalNumberStyle = KeyboardLayout2.FromCulture(CultureInfo.GetCultureInfo(mSelectedCulture.TwoLetterISOLanguageName));
                // Skips the language request while the mode is None; the style is still replaced.
                if (KeyboardMode != EnumKeyboardMode.None)
                    mNumericalNumberStyle.RequestLanguageChange();
            }
        }
        #endregion

        #region IsMovingEnabled Property

        public bool IsMovingEnabled
        {
            get => mIsMovingEnabled;
            set
            {
                mIsMovingEnabled = value;
                OnPropertyChanged(nameof(IsMovingEnabled));
            }
        }

        #endregion

        private void VirtualKeyboard_OnKeyPressed(object _Sender, VirtualKeyEventArgs _E)
        {
            // Only SpecialKey presses are handled. For any other key the cast yields null, the
            // switch value is null, and no case matches, so nothing is sent.
            var kenu = _E.Key as SpecialKey;
            switch (kenu?.Id)
            {
                case KeyText1:
                    // KeyText1 to KeyText12 each type a fixed string (KeyText1Value and so on)
                    // rather than sending a single key code.
                    mInputSimulator.Keyboard.TextEntry(KeyText1Value);
                    break;

                case KeyText2:
                    mInputSimulator.Keyboard.TextEntry(KeyText2Value);
                    break;

                case KeyText3:
                    mInputSimulator.Keyboard.TextEntry(KeyText3Value);
                    break;

                case KeyText4:
                    mInputSimulator.Keyboard.TextEntry(KeyText4Value);
                    break;

                case KeyText5:
                    mInputSimulator.Keyboard.TextEntry(KeyText5Value);
                    break;

                case KeyText6:
                    mInputSimulator.Keyboard.TextEntry(KeyText6Value);
                    break;

                case KeyText7:
                    mInputSimulator.Keyboard.TextEntry(KeyText7Value);
                    break;

                case KeyText8:
                    mInputSimulator.Keyboard.TextEntry(KeyText8Value);
                    break;

                case KeyText9:
                    mInputSimulator.Keyboard.TextEntry(KeyText9Value);
                    break;

                case KeyText10:
                    mInputSimulator.Keyboard.TextEntry(KeyText10Value);
                    break;

                case KeyText11:
                    mInputSimulator.Keyboard.TextEntry(KeyText11Value);
                    break;

                case KeyText12:
                    mInputSimulator.Keyboard.TextEntry(KeyText12Value);
                    break;

                case KeyBackSpace:
                    // The special keys below each send a key-down and key-up event for their virtual
                    // key code to the window that has focus.
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.BACK);
                    break;

                case KeyCapsLock:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.CAPITAL);
                    break;

                case KeyNumbersLock:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.NUMLOCK);
                    break;

                case KeyEnter:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.RETURN);
                    break;

                case KeyShift:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.SHIFT);
                    break;

                case KeyTab:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.TAB);
                    break;

                case KeyDelete:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.DELETE);
                    break;

                case KeySpace:
                    mInputSimulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.SPACE);
                    break;
            }
        }

        #endregion

        public bool StylusPressEnabled
        {
            get => (bool) GetValue(StylusPressEnabledProperty);

            set => SetValue(StylusPressEnabledProperty, value);
        }

        /// <summary>
        /// The static change callback for KeyboardLayoutName. The type check limits it to
        /// CncKeyboard instances; it rebuilds the layout and assigns it to that instance's
        /// virtualKeyboard.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (_D is CncKeyboard zCncKeyboard)
            {
                zCncKeyboard.CreateKeyboardLayout();
                zCncKeyboard.virtualKeyboard.Keyboard = zCncKeyboard.mKeyboardLayout;
            }
        }

        /// <summary>
        /// Changing this value, from code or a binding, reloads the layout through
        /// PropertyChangedCallback.
        /// </summary>
        public string KeyboardLayoutName
        {
            get => (string) GetValue(KeyboardLayoutNameProperty);
            set => SetValue(KeyboardLayoutNameProperty, value);
        }
    }
}
