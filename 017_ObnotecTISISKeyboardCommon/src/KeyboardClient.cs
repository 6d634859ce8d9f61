using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using Obnotec.TISIS.Keyboard.Client;
using Obnotec.TISIS.Keyboard.ExternalInterface;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Duplex client of the external keyboard process (ITISISKeyboardInterface over net.tcp on
    /// this machine, LibraryConfig.KeyboardAddress). The channel is opened on the first call; a
    /// keyboard that cannot be reached, or drops the channel, raises
    /// KeyboardNotConnectedException, and the next call connects again.
    /// </summary>
    public class KeyboardClient : IKeyboardClient
    {
        #region "Members"
        private readonly string initPath;
        private readonly string address;
        private readonly KeyboardClientCallback client;
        private DuplexChannelFactory<ITISISKeyboardInterface> factory;
        private ITISISKeyboardInterface channel;
        #endregion

        #region "Constructors & Destructors"

        public KeyboardClient(string _InitPath)
        {
            initPath = _InitPath;
            address = LibraryConfig.InstanceOf().KeyboardAddress;
            client = new KeyboardClientCallback();
            client.Collapsed += (_Sender, _E) => Collapsed?.Invoke(this, EventArgs.Empty);
            client.Expanded += (_Sender, _E) => Expanded?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region "Events"

        public event EventHandler Collapsed;

        public event EventHandler Expanded;

        #endregion

        #region "Properties"

        /// <summary>The callback side of the channel: the events the keyboard process sends.</summary>
        public KeyboardClientCallback Client
        {
            get { return client; }
        }

        public EnumKeyboardState KeyboardState
        {
            get { return GetKeyboardState(); }
        }

        public double KeyboardHeight
        {
            get { return GetKeyboardHeight(); }
        }

        public double ToolBarHeight
        {
            get { return GetToolbarHeight(); }
        }

        public double KeyboardWidth
        {
            get { return GetWidth(); }
        }

        public double KeyboardTop
        {
            get { return GetTop(); }
        }

        public double KeyboardLeft
        {
            get { return GetLeft(); }
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Starts the keyboard program at the init path, unless a process of that name already
        /// runs.
        /// </summary>
        public void ProcessStart()
        {
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(initPath)).Length > 0)
            {
                return;
            }
            Process.Start(new ProcessStartInfo(initPath) { WorkingDirectory = Path.GetDirectoryName(initPath) });
        }

        /// <summary>
        /// Opens the duplex channel and subscribes to the keyboard's events.
        /// </summary>
        public void Connect()
        {
            Disconnect();
            DuplexChannelFactory<ITISISKeyboardInterface> newFactory = new DuplexChannelFactory<ITISISKeyboardInterface>(
                new InstanceContext(client), new NetTcpBinding(), new EndpointAddress(address));
            try
            {
                ITISISKeyboardInterface newChannel = newFactory.CreateChannel();
                ((ICommunicationObject)newChannel).Open();
                newChannel.SubscribeToEvents();
                factory = newFactory;
                channel = newChannel;
            }
            catch (Exception pException) when (pException is CommunicationException || pException is TimeoutException)
            {
                newFactory.Abort();
                throw new KeyboardNotConnectedException(Messages.KEYBOARD_NOT_RUNNING, pException);
            }
        }

        public void GuiGetKeyboardMode(EnumKeyboardMode _Mode)
        {
            SetKeyboardMode(_Mode);
        }

        public void Show() { Call(_Channel => _Channel.Show()); }
        public void Hide() { Call(_Channel => _Channel.Hide()); }
        public void ShowWindowBorder() { Call(_Channel => _Channel.ShowWindowBorder()); }
        public void HideWindowBorder() { Call(_Channel => _Channel.HideWindowBorder()); }

        public double GetLeft() { return Call(_Channel => _Channel.GetLeft()); }
        public double GetTop() { return Call(_Channel => _Channel.GetTop()); }
        public double GetWidth() { return Call(_Channel => _Channel.GetWidth()); }
        public double GetHeight() { return Call(_Channel => _Channel.GetHeight()); }
        public double GetToolbarHeight() { return Call(_Channel => _Channel.GetToolbarHeight()); }
        public double GetKeyboardHeight() { return Call(_Channel => _Channel.GetKeyboardHeight()); }
        public string GetInputLocale() { return Call(_Channel => _Channel.GetInputLocale()); }
        public EnumKeyboardState GetKeyboardState() { return Call(_Channel => _Channel.GetKeyboardState()); }
        public EnumKeyboardMode GetKeyboardMode() { return Call(_Channel => _Channel.GetKeyboardMode()); }

        public void SetLeft(double _Left) { Call(_Channel => _Channel.SetLeft(_Left)); }
        public void SetTop(double _Top) { Call(_Channel => _Channel.SetTop(_Top)); }
        public void SetWidth(double _Width) { Call(_Channel => _Channel.SetWidth(_Width)); }
        public void SetHeight(double _Height) { Call(_Channel => _Channel.SetHeight(_Height)); }
        public void SetToolbarHeight(double _ToolbarHeight) { Call(_Channel => _Channel.SetToolbarHeight(_ToolbarHeight)); }
        public void SetKeyboardHeight(double _KeyboardHeight) { Call(_Channel => _Channel.SetKeyboardHeight(_KeyboardHeight)); }
        public void SetInputLocale(string _KeyboardCulture) { Call(_Channel => _Channel.SetInputLocale(_KeyboardCulture)); }
        public void SetKeyboardState(EnumKeyboardState _State) { Call(_Channel => _Channel.SetKeyboardState(_State)); }
        public void SetKeyboardMode(EnumKeyboardMode _Mode) { Call(_Channel => _Channel.SetKeyboardMode(_Mode)); }
        public void SetKeyboardDraggable(bool _Draggable) { Call(_Channel => _Channel.SetKeyboardDraggable(_Draggable)); }

        public void SetKeyboardLeft(double _Left) { SetLeft(_Left); }
        public void SetKeyboardTop(double _Top) { SetTop(_Top); }
        public void SetKeyboardWidth(double _Width) { SetWidth(_Width); }
        public void SetToolBarHeight(double _ToolBarHeight) { SetToolbarHeight(_ToolBarHeight); }

        #endregion

        #region "Private Methods"

        private void Call(Action<ITISISKeyboardInterface> _Operation)
        {
            Call<object>(_Channel =>
            {
                _Operation(_Channel);
                return null;
            });
        }

        /// <summary>
        /// Runs the operation on the channel, connecting first if needed. A channel that fails is
        /// dropped, so the next call connects again.
        /// </summary>
        private T Call<T>(Func<ITISISKeyboardInterface, T> _Operation)
        {
            if (channel == null)
            {
                Connect();
            }
            try
            {
                return _Operation(channel);
            }
            catch (Exception pException) when (pException is CommunicationException || pException is TimeoutException)
            {
                Disconnect();
                throw new KeyboardNotConnectedException(Messages.KEYBOARD_NOT_RUNNING, pException);
            }
        }

        private void Disconnect()
        {
            if (channel != null)
            {
                ((ICommunicationObject)channel).Abort();
                channel = null;
            }
            if (factory != null)
            {
                factory.Abort();
                factory = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Receives the keyboard process's callbacks. An expand is reported as the keyboard's hotkey
    /// (it was brought up), a collapse as its helper toggle; layout changes have no listener here.
    /// </summary>
    public class KeyboardClientCallback : ITISISKeyboardCallbackInterface
    {
        public event EventHandler Core_KeyboardHelperEvent;

        public event EventHandler Core_KeyboardHotkeyEvent;

        internal event EventHandler Collapsed;

        internal event EventHandler Expanded;

        public void OnCollapsed()
        {
            Collapsed?.Invoke(this, EventArgs.Empty);
            Core_KeyboardHelperEvent?.Invoke(this, EventArgs.Empty);
        }

        public void OnExpanded()
        {
            Expanded?.Invoke(this, EventArgs.Empty);
            Core_KeyboardHotkeyEvent?.Invoke(this, EventArgs.Empty);
        }

        public void OnLayoutChange()
        {
        }
    }
}
