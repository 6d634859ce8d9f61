/*
 * Keeps one shared model of an external on-screen keyboard's position, size, state and mode,
 * mirroring values read from a KeyboardClient and raising PropertyChanged when they change. The
 * instance is built on first request: it starts the keyboard process, subscribes to the client's
 * helper and hotkey events, and copies the client's initial geometry and state. If a
 * KeyboardNotConnectedException is raised at any step, the remaining steps are skipped and the
 * fields keep their defaults. The Set methods send a value to the client on a background task and
 * update the local property at once, without waiting. StartTask runs work off-thread and can write
 * a result back into a property by name, but only while the thread flag is on.
 */
using Obnotec.TISIS.Keyboard.ExternalInterface;
using System;
using System.Threading.Tasks;
using Obnotec.TISIS.Keyboard.Client;
using System.ComponentModel;
using System.Windows;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Keyboard.Common
{
    public partial class KeyboardManager : INotifyPropertyChanged
    {
        #region "Members"
        /// <summary>
        /// Tolerance for the double setters: a change at or below it neither updates nor notifies.
        /// For example, if left is 100 and 100.00000005 is assigned, the difference of 5e-8 is
        /// under 1e-7, so nothing happens.
        /// </summary>
        private const double precision = 0.0000001d;
        /// <summary>
        /// Created on the first call to InstanceOf and returned unchanged afterwards.
        /// </summary>
        private static KeyboardManager instance;
        private KeyboardClient keyboardClient;
        private double left;
        private double top;
        private double height;
        private double toolBarHeight;
        private double keyboardheight;
        private double width;
        private EnumKeyboardState keyboardState;
        private Visibility visibility;
        private EnumKeyboardMode keyboardMode;
        private bool draggable;
        /// <summary>
        /// Gates both StartTask overloads; while false, they return without running anything.
        /// </summary>
        private bool thread;
        /// <summary>
        /// Only stored; no property exposes it and no notification is raised.
        /// </summary>
        private string inputLocale;
        #endregion

        #region "Constructors & Destructors"

        private KeyboardManager()
        {
            this.thread = !LibraryConfig.InstanceOf().NoKeyboard && LibraryConfig.InstanceOf().ThreadKeyboard;
            try
            {
                keyboardClient = new KeyboardClient(LibraryConfig.InstanceOf().InitPath);
                // LaunchKeyboard logs and swallows start errors, so the subscriptions below still
                // run.
                LaunchKeyboard(keyboardClient);
                keyboardClient.Client.Core_KeyboardHelperEvent += OnKeyboardHandlerEvent;
                keyboardClient.Client.Core_KeyboardHotkeyEvent += OnKeyboardHotkeyEvent;
                // Passes the configured mode to the client; the KeyboardMode property itself is
                // not assigned here.
                keyboardClient.GuiGetKeyboardMode(LibraryConfig.InstanceOf().KeyboardMode);
                // These go through the setters, so each notifies only if the client's value
                // differs from the field's default.
                State = keyboardClient.KeyboardState;
                KeyboardHeight = keyboardClient.KeyboardHeight;
                ToolBarHeight = keyboardClient.ToolBarHeight;
                Width = keyboardClient.KeyboardWidth;
                Top = keyboardClient.KeyboardTop;
                Left = keyboardClient.KeyboardLeft;
                // After a successful connect, ThreadKeyboard no longer matters: with NoKeyboard
                // false, threading is on even if ThreadKeyboard was false.
                this.thread = !LibraryConfig.InstanceOf().NoKeyboard;
            }
            catch (KeyboardNotConnectedException) { }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// The instance is cached even when the constructor caught a not-connected exception, so
        /// later calls never retry the connection.
        /// </summary>
        public static KeyboardManager InstanceOf()
        {
            if (instance == null)
            {
                instance = new KeyboardManager();
            }
            return instance;
        }

        #endregion

        #region "Properties"
        public double Left
        {
            get
            {
                return left;
            }

            private set
            {
                if (Math.Abs(value - left) > precision)
                {
                    left = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Top
        {
            get
            {
                return top;
            }

            private set
            {
                if (Math.Abs(value - top) > precision)
                {
                    top = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool Draggable
        {
            get
            {
                return draggable;
            }

            private set
            {
                if (draggable != value)
                {
                    draggable = value;
                    OnPropertyChanged();
                }
            }
        }

        public EnumKeyboardState State
        {
            get
            {
                return keyboardState;
            }

            private set
            {
                if (keyboardState != value)
                {
                    keyboardState = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Private, so StartTask&lt;T&gt; cannot reach it: GetProperty("Height") only finds public
        /// properties and returns null. It is written by SetHeight and read through GetHeight.
        /// </summary>
        private double Height
        {
            get
            {
                return height;
            }

            set
            {
                if (Math.Abs(value - height) > precision)
                {
                    height = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Unlike the other geometry properties, its setter is public.
        /// </summary>
        public double ToolBarHeight
        {
            get
            {
                return toolBarHeight;
            }

            set
            {
                if (Math.Abs(value - toolBarHeight) > precision)
                {
                    toolBarHeight = value;
                    OnPropertyChanged();
                }
            }
        }

        public double KeyboardHeight
        {
            get
            {
                return keyboardheight;
            }

            private set
            {
                if (Math.Abs(value - keyboardheight) > precision)
                {
                    keyboardheight = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Width
        {
            get
            {
                return width;
            }

            private set
            {
                if (Math.Abs(value - width) > precision)
                {
                    width = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Nothing in this class assigns it; it changes only when callers set it.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return visibility;
            }

            set
            {
                if (value != visibility)
                {
                    visibility = value;
                    OnPropertyChanged();
                }
            }
        }

        public EnumKeyboardMode KeyboardMode
        {
            get
            {
                return keyboardMode;
            }

            private set
            {
                if (value != keyboardMode)
                {
                    keyboardMode = value;
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// The client call is not awaited, so Left shows the requested value before the keyboard
        /// process has applied it.
        /// </summary>
        public void SetLeft(double _Left)
        {
            Task.Factory.StartNew(() => keyboardClient.SetKeyboardLeft(_Left));
            Left = _Left;
        }

        public void SetTop(double _Top)
        {
            Task.Factory.StartNew(() => keyboardClient.SetKeyboardTop(_Top));
            Top = _Top;
        }

        public void SetKeyboardHeight(double _Height)
        {
            Task task = Task.Factory.StartNew(() => keyboardClient.SetKeyboardHeight(_Height));
            KeyboardHeight = _Height;
        }

        /// <summary>
        /// Sends the value to the client as the toolbar height but stores it in the private Height,
        /// not in ToolBarHeight.
        /// </summary>
        public void SetHeight(double _Height)
        {
            Task task = Task.Factory.StartNew(() => keyboardClient.SetToolBarHeight(_Height));
            Height = _Height;
        }

        public void SetWidth(double _Width)
        {
            Task task = Task.Factory.StartNew(() => keyboardClient.SetKeyboardWidth(_Width));
            Width = _Width;
        }

        public void SetKeyboardState(EnumKeyboardState _KeyboardState)
        {
            Task task = Task.Factory.StartNew(() => keyboardClient.SetKeyboardState(_KeyboardState));
            State = _KeyboardState;
        }

        /// <summary>
        /// Only the field is updated, so no PropertyChanged is raised for a locale change.
        /// </summary>
        public void SetInputLocale(string _KeyboardCulture)
        {
            Task.Factory.StartNew(() => keyboardClient.SetInputLocale(_KeyboardCulture));
            inputLocale = _KeyboardCulture;
        }

        public void SetDraggable(bool _Draggable)
        {
            Task task = Task.Factory.StartNew(() => keyboardClient.SetKeyboardDraggable(_Draggable));
            Draggable = _Draggable;
        }

        /// <summary>
        /// Unlike the other setters, it calls the client synchronously and leaves the local
        /// KeyboardMode unchanged.
        /// </summary>
        public void SetKeyboardMode(EnumKeyboardMode _KeyboardMode)
        {
            keyboardClient.GuiGetKeyboardMode(_KeyboardMode);
        }

        /// <summary>
        /// Runs _Func on a task and assigns its result to the public property named _PropertyName
        /// on this object's runtime type. A name that matches no public property drops the result
        /// silently, and any exception from _Func or the assignment is swallowed. For example,
        /// _PropertyName = "Width" with a result of 800 sets Width to 800 and raises its
        /// notification if it changed.
        /// </summary>
        public void StartTask<T>(Func<T> _Func, string _PropertyName)
        {
            if (thread)
            {
                Task task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        T t = _Func();
                        PropertyInfo propertyInfo = GetType().GetProperty(_PropertyName);
                        if (propertyInfo != null)
                        { 
                            propertyInfo.SetValue(this, t);
                        }
                    }
                    catch (Exception)
                    {

                    }
                });
            }
        }

        /// <summary>
        /// Fire-and-forget version for work with no result; exceptions are swallowed as above.
        /// </summary>
        public void StartTask(Func _Func)
        {
            if (thread)
            {
                Task task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        _Func();
                    }
                    catch (Exception)
                    {

                    }
                });
            }
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// A failure to start the process is logged as an exception entry and not rethrown, so
        /// construction continues.
        /// </summary>
        private void LaunchKeyboard(KeyboardClient _Share)
        {
            try
            {
                _Share.ProcessStart();
            }
            catch (Exception pException)
            {
                string lMessage = String.Format(Messages.KEYBOARD_016, this.GetType().ToString(), pException.Message);
                Logger.InstanceOf().Exception(Messages.KEYBOARD_NOT_RUNNING + "\n" + lMessage, pException.StackTrace);
            }
        }

        /// <summary>
        /// A helper event from the keyboard process is recorded as TOGGLE. A State notification is
        /// raised for every event, so bound views are notified.
        /// </summary>
        private void OnKeyboardHandlerEvent(object sender, EventArgs e)
        {
            // The field is written directly, bypassing the State setter's equality check, so a
            // notification goes out even when the state was already TOGGLE.
            keyboardState = EnumKeyboardState.TOGGLE;
            OnPropertyChanged(nameof(State));
        }

        private void OnKeyboardHotkeyEvent(object sender, EventArgs e)
        {
            // Uses the setter, so nothing is raised if State is already SHOW.
            State = EnumKeyboardState.SHOW;
        }

        #endregion

        #region "Public Events"

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means an unsubscribe on another thread between the null
            // check and the call cannot leave a null handler to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        /// <summary>
        /// These nested delegates take precedence over System.Func inside this class, so the
        /// StartTask overloads take these types.
        /// </summary>
        public delegate void Func();
        public delegate T Func<T>();

        /// <summary>
        /// Returns the last value stored through SetHeight, or 0 if SetHeight has not been called.
        /// </summary>
        public double GetHeight()
        {
            return Height;
        }
    }
}
