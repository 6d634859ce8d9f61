/*
 * A WPF user control that hosts an on-screen keyboard, the Keyboard element, and turns its special
 * keys into real keystrokes through an InputSimulator. It sets itself as its own DataContext, so
 * its bindable properties notify through a lock-free PropertyChanged event. The keyboard layout is
 * read from an embedded resource chosen by KeyboardLayoutName, and that resource is read again
 * whenever that dependency property changes. Setting SelectedCulture builds a KeyboardLayout2 for
 * the culture's language, and the KeyboardMode setter later asks that object for a language
 * change. For this reason SelectedCulture must be set before KeyboardMode.
 */
namespace Obnotec.TISIS.Keyboard.Common
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;
    using Obnotec.TISIS.Keyboard.ExternalInterface;
    using Obnotec.TISIS.Keyboard.Client;
    using MindFusion.UI.Wpf;
    using App.Binding;

    /// <summary>
    /// Interaction logic for CncKeyboardInputPlus.xaml
    /// </summary>
    public partial class CncKeyboardInputPlus : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private PropertyChangedEventHandler propertyChanged;
        private EventHandler collapsed;
        private EventHandler expanded;
        private EnumKeyboardState keyboardState;
        private double keyboardHeight;
        private double toolbarHeight;
        private ObservableCollection<CultureInfo> _Cultures;
        private CultureInfo selectedCulture;
        private KeyboardLayout2 _KeyboardLayoutWwrapper;
        private KeyboardLayout _KeyboardLayout;
        private EnumKeyboardMode _KeyboardMode;
        private ObservableCollection<EnumKeyboardMode> _KeyboardModes;
        private WindowsInput.InputSimulator _Simulator;
        private bool _AlwaysExpand;

        public CncKeyboardInputPlus()
        {
            InitializeComponent();
            DataContext = this;

            // Chooses Expanded when DesignTimeExceptions is true and Collapsed otherwise, and
            // passes the result to the KeyboardState setter.
            this.KeyboardState = this.DesignTimeExceptions ? EnumKeyboardState.Expanded : EnumKeyboardState.Collapsed;
            // Loads _KeyboardLayout from the current KeyboardLayoutName. The change callback on
            // that property does not run for its metadata default, so this call is what loads the
            // first layout.
            this.CultureRightClickChanged();
            // Drops every installed culture whose DisplayName is empty and sorts the rest
            // alphabetically by DisplayName for the culture picker.
            this.Cultures = new ObservableCollection<CultureInfo>(CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures).Where(c => c.DisplayName.Length > 0).OrderBy(c => c.DisplayName));
            this.SelectedCulture = CultureInfo.CurrentCulture;
            // Must come after SelectedCulture, because the KeyboardMode setter calls
            // RequestLanguageChange on the wrapper that the SelectedCulture setter creates, with
            // no null check.
            this.KeyboardMode = EnumKeyboardMode.FreeBoard;
            // Writes the field directly, so no PropertyChanged is raised here; the list holds
            // FreeBoard and nothing else.
            _KeyboardModes = new ObservableCollection<EnumKeyboardMode>();
            _KeyboardModes.Add(EnumKeyboardMode.FreeBoard);

            this.Keyboard.PreviewTouchDown += this.VirtualKeyboardOnPreviewTouchDown;
            this.Keyboard.PreviewTouchUp += this.VirtualKeyboardOnPreviewTouchDown;
            this.Keyboard.TouchDown += this.VirtualKeyboardOnPreviewTouchDown;

            _Simulator = new WindowsInput.InputSimulator();

            this.IsMovingEnabled = false;

            // Asks for the language of the wrapper built for SelectedCulture, then shows the
            // layout that was loaded from resources.
            _KeyboardLayoutWwrapper?.RequestLanguageChange();
            Keyboard.Layout = _KeyboardLayout;
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Ocurre cuando cambia el valor de una propiedad.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe: builds the combined delegate from a snapshot and installs it
            // only if the field still holds that snapshot. If another thread changed the field in
            // between, CompareExchange returns the new value and the loop retries from it, so no
            // subscription is lost.
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, assumed);
                }
                while (handler != assumed);
            }
            // Same compare-and-retry loop as add, but it removes the handler; removing a handler
            // that was never added leaves the list unchanged.
            remove
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Uses the same lock-free add/remove pattern as PropertyChanged; OnCollapsed raises it.
        /// </summary>
        public event EventHandler Collapsed
        {
            add
            {
                EventHandler handler = this.collapsed;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.collapsed, value2, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = this.collapsed;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.collapsed, value2, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Uses the same lock-free add/remove pattern; OnExpanded raises it.
        /// </summary>
        public event EventHandler Expanded
        {
            add
            {
                EventHandler handler = this.expanded;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.expanded, value2, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = this.expanded;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.expanded, value2, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Bindable flag that defaults to true; it is registered without a change callback, so
        /// nothing here reacts when it changes.
        /// </summary>
        public static readonly DependencyProperty AutoRepeatProperty =
            DependencyProperty.Register(
                "AutoRepeat",
                typeof(bool),
                typeof(CncKeyboardInputPlus),
                new PropertyMetadata(true));

        public bool AutoRepeat
        {
            get
            {
                return (bool)GetValue(AutoRepeatProperty);
            }
            set
            {
                SetValue(AutoRepeatProperty, value);
            }
        }
        #endregion

        #region Event Handlers
        private void VirtualKeyboardOnPreviewTouchDown(object sender, TouchEventArgs touchEventArgs)
        {
        }

        private void CultureRightClickChanged()
        {
            // Resource-name prefix for the layout streams embedded in this assembly.
            string resourcePrefix = EncodedStrings.ReadString(328);
            // Appends the suffix only when it is missing. Writing KeyboardLayoutName runs
            // PropertyChangedCallback, which re-enters this method; on that pass the suffix is
            // already there, so the recursion stops after one level and the layout is loaded
            // twice.
            if (!KeyboardLayoutName.EndsWith(EncodedStrings.ReadString(385)))
            {
                KeyboardLayoutName = string.Concat(KeyboardLayoutName, EncodedStrings.ReadString(385));
            }
            // The manifest resource name is prefix, separator and full layout name joined
            // together. The stream comes from the executing assembly, so the layout files must be
            // embedded in this assembly.
            _KeyboardLayout = KeyboardLayout.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Concat(resourcePrefix, EncodedStrings.ReadString(394), KeyboardLayoutName)));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name; for example, the KeyboardHeight
        /// setter raises "KeyboardHeight". The delegate is copied to a local first, so an
        /// unsubscribe between the null check and the call cannot leave it null.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = this.propertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises Collapsed with EventArgs.Empty and does nothing when there are no subscribers; it
        /// uses the same local copy as OnPropertyChanged.
        /// </summary>
        protected void OnCollapsed()
        {
            var handler = this.collapsed;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises Expanded the same way OnCollapsed raises Collapsed.
        /// </summary>
        protected void OnExpanded()
        {
            var handler = this.expanded;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets a AlwaysExpand used in this class.</summary>
        public bool AlwaysExpand
        {
            get
            {
                return _AlwaysExpand;
            }

            set
            {
                // Notifies on every assignment, even when the value is unchanged, as the other
                // plain setters in this class do.
                _AlwaysExpand = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets a KeyboardState used in this class.</summary>
        public EnumKeyboardState KeyboardState
        {
            get
            {
                return this.keyboardState;
            }

            set
            {
            }
        }
      
        /// <summary>Gets or sets a KeyboardHeight used in this class.</summary>
        public double KeyboardHeight
        {
            get
            {
                return this.keyboardHeight;
            }

            set
            {
                this.keyboardHeight = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets a ToolbarHeight used in this class.</summary>
        public double ToolbarHeight
        {
            get
            {
                return this.toolbarHeight;
            }

            set
            {
                this.toolbarHeight = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets a collection of Cultures as Cultures used in this class.</summary>
        public ObservableCollection<CultureInfo> Cultures
        {
            get
            {
                return this._Cultures;
            }

            set
            {
                this._Cultures = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Gets or sets a collection of KeyboardModes used in this class.</summary>
        public ObservableCollection<EnumKeyboardMode> KeyboardModes
        {
            get
            {
                return this._KeyboardModes;
            }

            set
            {
                this._KeyboardModes = value;
                this.OnPropertyChanged();
            }
        }

        public EnumKeyboardMode KeyboardMode
        {
            get
            {
                return _KeyboardMode;
            }

            set
            {
                // The mode is stored and announced before the layout is re-applied, so bindings
                // already see the new mode when the keyboard layout is reassigned.
                _KeyboardMode = value;
                this.OnPropertyChanged();

                // Unlike the SelectedCulture setter, this does not check for MachineOperating, so
                // choosing any mode requests the current culture's language and reassigns the
                // resource layout.
                _KeyboardLayoutWwrapper.RequestLanguageChange();
                Keyboard.Layout = _KeyboardLayout;
            }
        }

        public CultureInfo SelectedCulture
        {
            get
            {
                return this.selectedCulture;
            }

            set
            {
                this.selectedCulture = value;
                this.OnPropertyChanged();

                // Narrows the culture to its two-letter language before building the wrapper; for
                // example, de-AT becomes de. A new wrapper replaces the old one on every set.
                _KeyboardLayoutWwrapper = KeyboardLayout2.FromCulture(CultureInfo.GetCultureInfo(selectedCulture.TwoLetterISOLanguageName));

                // In MachineOperating mode the wrapper is still replaced but no change is
                // requested; the request happens on the next KeyboardMode assignment.
                if (KeyboardMode != EnumKeyboardMode.MachineOperating)
                {
                    // hen machine is operating not invoke layout changing
                    _KeyboardLayoutWwrapper.RequestLanguageChange();
                }
            }
        }

        public bool IsMovingEnabled
        {
            get
            {
                return _IsMovingEnabled;
            }

            set
            {
                // Backed by _IsMovingEnabled, which is declared further down; the constructor sets
                // it to false, and that raises one notification.
                _IsMovingEnabled = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Only keys that arrive as SpecialKey are forwarded. Each one is converted to a WPF Key
        /// and then mapped to a Win32 virtual-key code that InputSimulator sends as a press
        /// followed by a release.
        /// </summary>
        private void VirtualKeyboard_OnKeyPressed(object sender, VirtualKeyEventArgs e)
        {
            SpecialKey specialKey = e.Key as SpecialKey;
            // A key that is not a SpecialKey gives null here, so character keys fall through to
            // the final return and nothing is simulated.
            int? wpfKey = specialKey == null ? null : ((int)(System.Windows.Input.Key)specialKey);
            if (wpfKey.HasValue)
            {
                var key = wpfKey.Value;
                switch (key)
                {
                    case (int)System.Windows.Input.Key.Back:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.BACK);
                        break;
                    // Caps Lock is sent as a single press, so each tap toggles the system state.
                    case (int)System.Windows.Input.Key.Capital:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.CAPITAL);
                        break;
                    case (int)System.Windows.Input.Key.Enter:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.RETURN);
                        break;
                    case (int)System.Windows.Input.Key.Escape:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.ESCAPE);
                        break;
                    case (int)System.Windows.Input.Key.Tab:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.TAB);
                        break;
                    // Control and Alt are also sent as a single press and release, not held down,
                    // so they do not combine with the next key pressed.
                    case (int)System.Windows.Input.Key.LeftCtrl:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.LCONTROL);
                        break;
                    case (int)System.Windows.Input.Key.LeftAlt:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.LMENU);
                        break;
                    case (int)System.Windows.Input.Key.Left:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.LEFT);
                        break;
                    case (int)System.Windows.Input.Key.Right:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.RIGHT);
                        break;
                    case (int)System.Windows.Input.Key.Up:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.UP);
                        break;
                    case (int)System.Windows.Input.Key.Down:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.DOWN);
                        break;
                    case (int)System.Windows.Input.Key.Delete:
                        _Simulator.Keyboard.KeyPress(WindowsInput.Native.VirtualKeyCode.DELETE);
                        break;
                    // Any special key other than the twelve listed above is ignored.
                    default:
                        break;
                }
                return;
            }

            return;
        }

        public bool StylusPressEnabled
        {
            get
            {
                return (bool)GetValue(StylusPressEnabledProperty);
            }
            set
            {
                SetValue(StylusPressEnabledProperty, value);
            }
        }

        /// <summary>
        /// Defaults to true; like AutoRepeat, it is registered with no change callback.
        /// </summary>
        public static readonly DependencyProperty StylusPressEnabledProperty =
            DependencyProperty.Register("StylusPressEnabled", typeof(bool), typeof(CncKeyboardInputPlus),
            new PropertyMetadata(true));

        /// <summary>
        /// Runs whenever KeyboardLayoutName changes on an instance. It reloads the embedded layout
        /// and pushes it into the keyboard; a sender of another type fails the cast and is ignored.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uscKeyboard = d as CncKeyboardInputPlus;
            if(uscKeyboard!=null)
            {
                uscKeyboard.CultureRightClickChanged();
                uscKeyboard.Keyboard.Layout = uscKeyboard._KeyboardLayout;

            }
        }
        private bool _IsMovingEnabled;

        public string KeyboardLayoutName
        {
            get { return (string)GetValue(KeyboardLayoutNameProperty); }
            set { SetValue(KeyboardLayoutNameProperty, value); }
        }
   
        /// <summary>
        /// The default layout name gets the suffix appended by CultureRightClickChanged when the
        /// constructor first calls it. Every later change goes through PropertyChangedCallback.
        /// </summary>
        public static readonly DependencyProperty KeyboardLayoutNameProperty =
            DependencyProperty.Register("KeyboardLayoutName", 
                typeof(string), typeof(CncKeyboardInputPlus), 
                new PropertyMetadata("QwertyQ", new PropertyChangedCallback(PropertyChangedCallback)));

    }
}
