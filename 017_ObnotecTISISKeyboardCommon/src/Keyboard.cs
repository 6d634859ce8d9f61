/*
 * Hosts an on-screen touch keyboard that turns presses on a MindFusion virtual keyboard into real
 * system keystrokes through InputSimulator, and exposes its state to XAML bindings with itself as
 * DataContext. The constructor loads three XML layouts, lists cultures and picks a starting mode.
 * From then on the KeyboardMode setter swaps the layout shown by virtualKeyboard. Special keys
 * such as modifiers, locks, navigation and numpad keys reach VirtualKeyboard_OnKeyPressed, which
 * sends the matching key to the focused application and mirrors Caps Lock onto the layout's key. A
 * calculator panel feeds its result back in by pressing virtual keys one character at a time.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using App.Binding;
using MindFusion.UI.Wpf;
using Obnotec.TISIS.Keyboard.ExternalInterface;
using WindowsInput;
using WindowsInput.Native;
using Key = System.Windows.Input.Key;

namespace Obnotec.TISIS.Keyboard.Common
{
    public partial class Keyboard : UserControl, INotifyPropertyChanged
    {
        #region local variables

        /// <summary>
        /// Drives the visibility of stateGrid and raises Expanded or Collapsed through the
        /// KeyboardState setter.
        /// </summary>
        private EnumKeyboardState m_KeyboardState;

        private double m_KeyboardHeight;
        private double m_ToolbarHeight;

        /// <summary>
        /// Backing stores for the culture list and the current and starting culture. The
        /// constructor fills the last-selected culture from the active input culture before it
        /// assigns SelectedCulture.
        /// </summary>
        private ObservableCollection<CultureInfo> m_Cultures;
        private CultureInfo m_SelectedCulture;
        private CultureInfo m_LastSelectedCulture;
        /// <summary>
        /// Chooses which control key code the Left Ctrl case sends: LCONTROL when true, the generic
        /// CONTROL when false. The constructor sets it to false.
        /// </summary>
        private bool m_LeftCtrl;

        /// <summary>
        /// Layout built from the active culture in InitializeLayouts. Within this file it is only
        /// assigned.
        /// </summary>
        private KeyboardLayout2 m_KeyboardLayout;

        //keyboard layouts
        private KeyboardLayout m_AlfanumericKeyboard;
        private KeyboardLayout m_NumericKeyboard;
        private KeyboardLayout m_CompactKeyboard;

        /// <summary>
        /// Current mode. It is written straight to the field in the constructor so that the first
        /// pass through the KeyboardMode setter records Alphanumeric as the previous mode.
        /// </summary>
        private EnumKeyboardMode m_KeyboardMode;

        private ObservableCollection<EnumKeyboardMode> m_KeyboardModes;

        /// <summary>
        /// Sends the actual keystrokes to the system. It is created once in the constructor and
        /// used only by VirtualKeyboard_OnKeyPressed.
        /// </summary>
        private readonly InputSimulator m_InputSimulator;

        private bool m_AlwaysExpand;

        /// <summary>
        /// Mode that was active before the latest KeyboardMode assignment. The setter fills it,
        /// even when the new mode equals the old one.
        /// </summary>
        private EnumKeyboardMode m_LastViewKeyboardMode;

        private bool m_IsLastKeyboardModeInitialized;

        #endregion

        #region constructor

        public Keyboard()
        {
            // Named elements such as stateGrid, virtualKeyboard and calculator exist only after
            // this call. Every later step that touches them, including the KeyboardState setter,
            // must run after it.
            InitializeComponent();

            DataContext = this;

            // In the designer the keyboard starts expanded so its content is visible. At run time
            // it starts collapsed, which hides stateGrid and raises Collapsed before any handler
            // can be attached from outside.
            KeyboardState = (DesignerProperties.GetIsInDesignMode(this) ? EnumKeyboardState.Expanded : EnumKeyboardState.Collapsed);

            m_LeftCtrl = false;

            // Must run before KeyboardMode is assigned below, because the setter hands one of the
            // loaded layouts to virtualKeyboard.
            InitializeLayouts();
            // Keeps only cultures whose two-letter ISO name really has two characters, sorted by
            // that name. Several cultures share a language, so the list can hold entries with the
            // same two-letter name, such as several English cultures.
            Cultures = new ObservableCollection<CultureInfo>(CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures).OrderBy(_CultureInfo => _CultureInfo.TwoLetterISOLanguageName).Where(_CultureInfo => _CultureInfo.TwoLetterISOLanguageName.Length == 2));

            m_LastSelectedCulture = KeyboardLayout2.GetActiveCulture();
            m_KeyboardMode = EnumKeyboardMode.Alphanumeric;

            // Going through the property raises PropertyChanged and LayoutChanged for the starting
            // culture.
            SelectedCulture = m_LastSelectedCulture;

            m_InputSimulator = new InputSimulator();

            // Alphanumeric mode may press the virtual Caps Lock key when the system Caps Lock is
            // off, loads the alphanumeric layout and sets AlwaysExpand to true. The assignment a
            // few lines below sets AlwaysExpand back to false.
            KeyboardMode = EnumKeyboardMode.Alphanumeric;
            
            // Fills the field directly, so no PropertyChanged is raised for KeyboardModes. These
            // four values are the modes offered for selection, and each grid whose DataContext
            // holds one of them switches to it through KeyboardModeOnTouchDown.
            m_KeyboardModes = new ObservableCollection<EnumKeyboardMode>
            {
                EnumKeyboardMode.Alphanumeric,
                EnumKeyboardMode.Numeric,
                EnumKeyboardMode.Custom,
                EnumKeyboardMode.Compact
            };

            // Routes the calculator's insert action into CalculatorOnInsertClicked, which types
            // the result into the focused field through the virtual keyboard.
            calculator.InsertClicked += CalculatorOnInsertClicked;

            virtualKeyboard.PreviewTouchDown += VirtualKeyboardOnPreviewTouchDown;
            virtualKeyboard.TouchDown += VirtualKeyboardOnPreviewTouchDown;
            virtualKeyboard.TouchUp += VirtualKeyboardOnPreviewTouchDown;

            // Keeps the control itself from taking keyboard focus.
            Focusable = false;

            AlwaysExpand = false;

            MindFusion.Licensing.LicenseManager.AddLicense("MINDFUSION_KEYBOARD_LICENSE_KEY");
        }

        #endregion

        #region methods and events

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Collapsed;

        public event EventHandler Expanded;

        public event EventHandler LayoutChanged;

        private void VirtualKeyboardOnPreviewTouchDown(object _Sender, TouchEventArgs _TouchEventArgs)
        {
        }

        /// <summary>
        /// Types the calculator result as a sequence of virtual key presses. A NaN result sends
        /// nothing.
        /// </summary>
        private void CalculatorOnInsertClicked(object _Sender, EventArgs _EventArgs)
        {
            if (double.IsNaN(calculator.Result))
            {
                return;
            }

            // Formatting uses the current culture, so the separator can be '.' or ','. Large or
            // small magnitudes come out in exponent form. For example, 12.5 gives "12.5" under a
            // culture with a '.' separator, which presses NumPad1, NumPad2, OemPeriod and NumPad5.
            // A value of 1E+20 presses 1, E, Add, 2 and 0.
            string _Result = calculator.Result.ToString();
            for (int i = 0; i < _Result.Length; i++)
            {
                char _Char = _Result[i];
                MindFusion.UI.Wpf.Key _Key = null;
                // Characters without a case, such as a culture's minus sign other than '-', or
                // the letters of "Infinity", are skipped, so they never reach the field.
                switch (_Char)
                {
                    case '0':
                        _Key = virtualKeyboard.GetKey(Key.NumPad0);
                        break;
                    case '1':
                        _Key = virtualKeyboard.GetKey(Key.NumPad1);
                        break;
                    case '2':
                        _Key = virtualKeyboard.GetKey(Key.NumPad2);
                        break;
                    case '3':
                        _Key = virtualKeyboard.GetKey(Key.NumPad3);
                        break;
                    case '4':
                        _Key = virtualKeyboard.GetKey(Key.NumPad4);
                        break;
                    case '5':
                        _Key = virtualKeyboard.GetKey(Key.NumPad5);
                        break;
                    case '6':
                        _Key = virtualKeyboard.GetKey(Key.NumPad6);
                        break;
                    case '7':
                        _Key = virtualKeyboard.GetKey(Key.NumPad7);
                        break;
                    case '8':
                        _Key = virtualKeyboard.GetKey(Key.NumPad8);
                        break;
                    case '9':
                        _Key = virtualKeyboard.GetKey(Key.NumPad9);
                        break;
                    case '-':
                        _Key = virtualKeyboard.GetKey(Key.Subtract);
                        break;
                    case '+':
                        _Key = virtualKeyboard.GetKey(Key.Add);
                        break;
                    case '.':
                        _Key = virtualKeyboard.GetKey(Key.OemPeriod);
                        break;
                    case ',':
                        _Key = virtualKeyboard.GetKey(Key.OemComma);
                        break;
                    case 'E':
                        _Key = virtualKeyboard.GetKey(Key.E);
                        break;
                }

                // GetKey returns the key found in the current virtualKeyboard layout. When the
                // layout has no such key the character is dropped.
                if (_Key != null)
                {
                    virtualKeyboard.Press(_Key);
                }
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments. Other places pass a name explicitly to announce a property they did not set.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        protected void OnCollapsed()
        {
            Collapsed?.Invoke(this, EventArgs.Empty);
        }

        protected void OnExpanded()
        {
            Expanded?.Invoke(this, EventArgs.Empty);
        }

        protected void OnLayoutChanged()
        {
            LayoutChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeLayouts()
        {
            // Relative folder name, appended to the application's base directory to build each
            // layout file path.
            string _Path = "TISIS.Client.Keyboard.KeyboardLayout.Folder";

            // Builds a layout for the culture of the active input language.
            m_KeyboardLayout = KeyboardLayout2.FromCulture(KeyboardLayout2.GetActiveCulture());

            // Paths are built by plain concatenation of the base directory, the folder name and a
            // file name with a leading backslash. For example, a base of C:\App\ gives
            // C:\App\TISIS.Client.Keyboard.KeyboardLayout.Folder\NumKeyboard.xml.
            m_NumericKeyboard = KeyboardLayout.Load(System.AppDomain.CurrentDomain.BaseDirectory + _Path + @"\NumKeyboard.xml");
            m_AlfanumericKeyboard = KeyboardLayout.Load(System.AppDomain.CurrentDomain.BaseDirectory + _Path + @"\AlphaKeyboard.xml");
            m_CompactKeyboard = KeyboardLayout.Load(System.AppDomain.CurrentDomain.BaseDirectory + _Path + @"\CompactKeyboard.xml");
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value does not change. The
        /// KeyboardMode setter sets it to true for the alphanumeric and numeric modes.
        /// </summary>
        public bool AlwaysExpand
        {
            get { return m_AlwaysExpand; }
            set
            {
                m_AlwaysExpand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each assignment raises PropertyChanged and then, for Expanded or Collapsed, shows or
        /// hides stateGrid and raises the matching event. Setting the same state again raises the
        /// events again. Any other state value only raises PropertyChanged.
        /// </summary>
        public EnumKeyboardState KeyboardState
        {
            get { return m_KeyboardState; }
            set
            {
                m_KeyboardState = value;

                OnPropertyChanged();

                if (m_KeyboardState == EnumKeyboardState.Expanded)
                {
                    stateGrid.Visibility = Visibility.Visible;
                    OnExpanded();
                }
                else if (m_KeyboardState == EnumKeyboardState.Collapsed)
                {
                    stateGrid.Visibility = Visibility.Collapsed;
                    OnCollapsed();
                }
            }
        }

        public double KeyboardHeight
        {
            get { return m_KeyboardHeight; }
            set
            {
                m_KeyboardHeight = value;
                OnPropertyChanged();
            }
        }

        public double ToolbarHeight
        {
            get { return m_ToolbarHeight; }
            set
            {
                m_ToolbarHeight = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<CultureInfo> Cultures
        {
            get { return m_Cultures; }
            set
            {
                m_Cultures = value;

                OnPropertyChanged();
            }
        }

        public ObservableCollection<EnumKeyboardMode> KeyboardModes
        {
            get { return m_KeyboardModes; }
            set
            {
                m_KeyboardModes = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Saves the old mode into LastViewKeyboardMode, stores the new one and then switches the
        /// virtual keyboard's layout. Custom, Compact and any other value fall through to the
        /// compact layout.
        /// </summary>
        public EnumKeyboardMode KeyboardMode
        {
            get { return m_KeyboardMode; }
            set
            {
                LastViewKeyboardMode = m_KeyboardMode;
                m_KeyboardMode = value;

                OnPropertyChanged();

                switch (m_KeyboardMode)
                {
                    case EnumKeyboardMode.Alphanumeric:
                        // When system Caps Lock is off, presses the virtual Caps Lock key so the
                        // alphanumeric layout starts in its Caps Lock state. If the press reaches
                        // VirtualKeyboard_OnKeyPressed, it also drives the system key.
                        if (!System.Windows.Input.Keyboard.IsKeyToggled(Key.CapsLock))
                        {
                            virtualKeyboard.Press(virtualKeyboard.GetKey(Key.CapsLock));
                        }

                        virtualKeyboard.Layout = m_AlfanumericKeyboard;

                        if (!AlwaysExpand)
                        {
                            AlwaysExpand = true;
                        }

                        break;
                    case EnumKeyboardMode.Numeric:

                        virtualKeyboard.Layout = m_NumericKeyboard;

                        if (!AlwaysExpand)
                        {
                            AlwaysExpand = true;
                        }

                        // The culture itself is unchanged. This only tells bindings to read
                        // SelectedCulture again after the numeric layout is shown. It does not
                        // raise LayoutChanged.
                        OnPropertyChanged(nameof(SelectedCulture));
                        
                        break;
                    default :

                        virtualKeyboard.Layout = m_CompactKeyboard;

                        break;
                }
            }
        }

        /// <summary>
        /// Plain flag with no change notification. Nothing in this control reads or writes it.
        /// </summary>
        public bool IsLastKeyboardModeInitialized
        {
            get { return m_IsLastKeyboardModeInitialized; }
            set
            {
                m_IsLastKeyboardModeInitialized = value;
            }
        }

        public EnumKeyboardMode LastViewKeyboardMode
        {
            get { return m_LastViewKeyboardMode; }
            set
            {
                m_LastViewKeyboardMode = value;
            }
        }

        /// <summary>
        /// Every assignment raises PropertyChanged and then LayoutChanged, in that order.
        /// </summary>
        public CultureInfo SelectedCulture
        {
            get { return m_SelectedCulture; }
            set
            {
                m_SelectedCulture = value;

                OnPropertyChanged();

                OnLayoutChanged();
            }
        }

        /// <summary>
        /// Sets the culture from its name without raising LayoutChanged, unlike the SelectedCulture
        /// setter. GetCultureInfo throws for a null or unknown name, and either failure falls back
        /// to the invariant culture.
        /// </summary>
        public void SetKeyboardCulture(string _KeyboardCulture)
        {
            CultureInfo _SelectedCulture = null;
            try
            {
                _SelectedCulture = CultureInfo.GetCultureInfo(_KeyboardCulture);
            }
            catch (Exception)
            {
                _SelectedCulture = CultureInfo.InvariantCulture;
            }

            // Writes the field directly and then announces SelectedCulture by name.
            m_SelectedCulture = _SelectedCulture;

            OnPropertyChanged(nameof(SelectedCulture));
        }

        #endregion

        #region Xaml events

        /// <summary>
        /// Touch handler for the mode selector. It acts only when the touched element is a Grid
        /// whose DataContext is a mode, and it switches through the KeyboardMode setter so the
        /// layout and LastViewKeyboardMode follow.
        /// </summary>
        private void KeyboardModeOnTouchDown(object _Sender, TouchEventArgs _E)
        {
            if (_Sender is Grid _Grid)
            {
                if (_Grid.DataContext is EnumKeyboardMode _KeyboardMode)
                {
                    this.KeyboardMode = _KeyboardMode;
                }
            }
        }

        /// <summary>
        /// Gates DragMove. It is changed only through IsMovingEnabled, which notifies bindings.
        /// </summary>
        private bool m_IsMovingEnabled;

        public bool IsMovingEnabled
        {
            get { return m_IsMovingEnabled; }
            set
            {
                m_IsMovingEnabled = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Marks right-button presses as handled during the preview phase, so elements below do not
        /// receive the press.
        /// </summary>
        private void UIElement_OnPreviewMouseRightButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            _E.Handled = true;
        }

        /// <summary>
        /// Translates presses of special keys into system input. Keys that are not SpecialKey
        /// instances leave _KeyValue null and are ignored here. The key's Value is treated as a
        /// Win32 virtual-key code and converted to a WPF Key to pick a case.
        /// </summary>
        private void VirtualKeyboard_OnKeyPressed(object _Sender, VirtualKeyEventArgs _E)
        {
            SpecialKey _SpecialKey = _E.Key as SpecialKey;

            int? _KeyValue = _SpecialKey?.Value;

            if (_KeyValue.HasValue)
            {
                Key _Key = KeyInterop.KeyFromVirtualKey(_KeyValue.Value);
                Key _NumpadKey;

                switch (_Key)
                {
                    case Key.Back:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.BACK);
                        break;
                    // Modifiers are latched on the virtual keyboard. Each press toggles the
                    // virtual key's state, and the handler sends a key down while it is latched
                    // and a key up once it is released. For example, tapping Ctrl, then C, then
                    // Ctrl sends Ctrl down, C with Ctrl held, and Ctrl up.
                    case Key.LeftCtrl:
                        if (m_LeftCtrl)
                        {
                            if (virtualKeyboard.GetKeyState(Key.LeftCtrl))
                            {
                                m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.LCONTROL);
                            }
                            else
                            {
                                m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.LCONTROL);
                            }
                        }
                        else
                        {
                            if (virtualKeyboard.GetKeyState(Key.LeftCtrl))
                            {
                                m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.CONTROL);
                            }
                            else
                            {
                                m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.CONTROL);
                            }
                        }
                        break;
                    case Key.LeftAlt:

                        if (virtualKeyboard.GetKeyState(Key.LeftAlt))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.MENU);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.MENU);
                        }
                        break;
                    case Key.LeftShift:
                        if (virtualKeyboard.GetKeyState(Key.LeftShift))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.LSHIFT);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.LSHIFT);
                        }
                        break;
                    case Key.RightShift:
                        if (virtualKeyboard.GetKeyState(Key.RightShift))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.RSHIFT);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.RSHIFT);
                        }
                        break;
                    case Key.RightCtrl:

                        if (virtualKeyboard.GetKeyState(Key.RightCtrl))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.RCONTROL);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.RCONTROL);
                        }
                        break;
                    case Key.RightAlt:
                        if (virtualKeyboard.GetKeyState(Key.RightAlt))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.RMENU);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.RMENU);
                        }
                        break;
                    case Key.Escape:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.ESCAPE);
                        break;
                    case Key.Tab:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.TAB);
                        break;
                    case Key.Return:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.RETURN);
                        break;
                    case Key.Snapshot:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.SNAPSHOT);
                        break;
                    case Key.Pause:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.PAUSE);
                        break;
                    case Key.Insert:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.INSERT);
                        break;
                    case Key.Home:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.HOME);
                        break;
                    case Key.End:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.END);
                        break;
                    case Key.PageUp:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.PRIOR);
                        break;
                    case Key.Next:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.NEXT);
                        break;
                    case Key.Delete:
                        m_InputSimulator.Keyboard.KeyPress(VirtualKeyCode.DELETE);
                        break;
                    // The numpad keys follow the real numpad. With the virtual Num Lock off, each
                    // digit sends its navigation key, 0 Insert, 1 End, 2 Down, 3 Page Down, 4
                    // Left, 6 Right, 7 Home, 8 Up and 9 Page Up, and Decimal sends Delete. With
                    // Num Lock on, the numpad key itself is sent. NumPad5 has no case, so this
                    // handler sends nothing for it.
                    case Key.NumPad0:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Insert;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        // Converts the chosen WPF key back to a Win32 virtual-key code, whose
                        // numeric value matches the InputSimulator code, so the cast is direct.
                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad1:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.End;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad2:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Down;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad3:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.PageDown;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad4:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Left;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad6:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Right;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad7:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Home;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad8:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Up;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.NumPad9:

                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.PageUp;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    case Key.Decimal:
                        if (!virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            _NumpadKey = Key.Delete;
                        }
                        else
                        {
                            _NumpadKey = _Key;
                        }

                        m_InputSimulator.Keyboard.KeyPress((VirtualKeyCode)KeyInterop.VirtualKeyFromKey(_NumpadKey));
                        break;
                    // Lock keys copy the virtual keyboard's latched state the same way as the
                    // modifiers, sending a down for on and an up for off.
                    case Key.CapsLock:
                        if (virtualKeyboard.GetKeyState(Key.CapsLock))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.CAPITAL);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.CAPITAL);
                        }
                        break;
                    case Key.NumLock:
                        if (virtualKeyboard.GetKeyState(Key.NumLock))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.NUMLOCK);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.NUMLOCK);
                        }
                        break;
                    case Key.Scroll:
                        if (virtualKeyboard.GetKeyState(Key.Scroll))
                        {
                            m_InputSimulator.Keyboard.KeyDown(VirtualKeyCode.SCROLL);
                        }
                        else
                        {
                            m_InputSimulator.Keyboard.KeyUp(VirtualKeyCode.SCROLL);
                        }
                        break;
                }

                // Runs after every special key press, not only Caps Lock. It looks for a key of
                // exactly type SpecialKey with the Caps Lock virtual-key code in the alphanumeric
                // layout and makes its IsWrapped flag match the virtual Caps Lock state. Layouts
                // with no such key are left unchanged.
                MindFusion.UI.Wpf.Key _Value = m_AlfanumericKeyboard.Keys.FirstOrDefault(_AlfanumericKey => _AlfanumericKey.GetType() == typeof(SpecialKey) && ((SpecialKey)_AlfanumericKey).Value == KeyInterop.VirtualKeyFromKey(Key.CapsLock));
                if (_Value != null)
                {
                    _Value.IsWrapped = virtualKeyboard.GetKeyState(Key.CapsLock);
                }
            }
        }

        /// <summary>
        /// Moves the application's main window, which need not be the window holding this control,
        /// and only while IsMovingEnabled is true. Window.DragMove expects the left mouse button to
        /// be down.
        /// </summary>
        private void DragMove(object sender, MouseButtonEventArgs e)
        {
            if (m_IsMovingEnabled)
            {
                Application.Current.MainWindow.DragMove();
            }
        }

        private void VirtualKeyboard_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
        }

        #endregion
    }
}
