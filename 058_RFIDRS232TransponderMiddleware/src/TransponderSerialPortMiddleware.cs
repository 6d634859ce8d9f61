using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RFID.RS232.Communication;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.RS232.TransponderMiddleware.Enums;
using RFID.RS232.TransponderMiddleware.EventArgs;
using RFID.RS232.TransponderMiddleware.Messages;
using RFID.RS232.TransponderMiddleware.Messages.InventoryResponseMessage;
using RFID.RS232.TransponderMiddleware.ResultMessages;

namespace RFID.RS232.TransponderMiddleware
{
    /// <summary>
    /// Talks to the reader on the serial port of SerialPortManager: sends one command line at a
    /// time and waits for its reply, and follows the reader's reports of tags entering and
    /// leaving its field.
    /// </summary>
    public class TransponderSerialPortMiddleware : IDisposable
    {
        /// <summary>
        /// Puts the reader back into its start state.
        /// </summary>
        public const string COMMAND_RELOAD = "RESET";

        /// <summary>
        /// Time the reader has to answer a command, in milliseconds.
        /// </summary>
        public static int ResponseTimeout = 3000;

        private readonly SerialPortManager m_SerialPortManager;
        private readonly SemaphoreSlim m_CommandLock = new SemaphoreSlim(1, 1);
        private readonly StringBuilder m_ReceiveBuffer = new StringBuilder();
        private readonly object m_ReceiveLock = new object();

        private TaskCompletionSource<CommandResultMessage> m_PendingResult;
        private CommandBase m_PendingCommand;
        private bool m_IsTagConnected;

        public TransponderSerialPortMiddleware()
        {
            m_SerialPortManager = SerialPortManager.InstanceOf;
        }

        public event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

        public bool IsOpen => m_SerialPortManager.IsOpen;

        public bool IsTagConnected => m_IsTagConnected;

        /// <summary>
        /// Opens the configured serial port and starts listening to the reader.
        /// </summary>
        public bool Open()
        {
            bool lOpened = m_SerialPortManager.Open();
            if (lOpened)
            {
                m_SerialPortManager.EventDataReceived -= OnSerialPortDataReceived;
                m_SerialPortManager.EventDataReceived += OnSerialPortDataReceived;
            }
            return lOpened;
        }

        /// <summary>
        /// Sends the reset command; true when the reader acknowledged it.
        /// </summary>
        public bool Reload()
        {
            if (!IsOpen)
                return false;
            string lAcknowledgement = WriteCommand(new TransponderCommand(COMMAND_RELOAD)).GetAwaiter().GetResult();
            return lAcknowledgement != null;
        }

        /// <summary>
        /// Sends the command as one line and returns the reader's reply as sent (RFC 1342
        /// encoded), or null when the port is closed, the command needs a tag and none is
        /// there, or no reply came within ResponseTimeout. The reply is also kept in the
        /// command's Result.
        /// </summary>
        public async Task<string> WriteCommand(CommandBase _Command)
        {
            if (!IsOpen)
                return null;
            if (_Command.MustTagConnected && !IsTagConnected)
                return null;

            await m_CommandLock.WaitAsync().ConfigureAwait(false);
            try
            {
                TaskCompletionSource<CommandResultMessage> lPending = new TaskCompletionSource<CommandResultMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
                lock (m_ReceiveLock)
                {
                    m_PendingResult = lPending;
                    m_PendingCommand = _Command;
                }

                m_SerialPortManager.WriteLine(_Command.GetEntireCommand());

                Task lFinished = await Task.WhenAny(lPending.Task, Task.Delay(ResponseTimeout)).ConfigureAwait(false);

                lock (m_ReceiveLock)
                {
                    m_PendingResult = null;
                    m_PendingCommand = null;
                }

                if (lFinished != lPending.Task)
                    return null;

                _Command.Result = lPending.Task.Result.Acknowledgement;
                return _Command.Result;
            }
            finally
            {
                m_CommandLock.Release();
            }
        }

        protected virtual void OnConnectionChanged(ConnectionChangedEventArgs _E)
        {
            EventHandler<ConnectionChangedEventArgs> lHandler = ConnectionChanged;
            if (lHandler == null)
                return;
            lHandler(this, _E);
        }

        private void OnSerialPortDataReceived(object _Sender, System.EventArgs _E)
        {
            string lReceived;
            try
            {
                lReceived = m_SerialPortManager.ReadToEnd();
            }
            catch (Exception)
            {
                return;
            }

            foreach (string lLine in TakeLines(lReceived))
            {
                HandleMessage(MessageBase.Parse(lLine));
            }
        }

        private string[] TakeLines(string _Received)
        {
            lock (m_ReceiveLock)
            {
                m_ReceiveBuffer.Append(_Received);
                string lText = m_ReceiveBuffer.ToString();
                int lLast = lText.LastIndexOf('\n');
                if (lLast < 0)
                    return new string[0];

                m_ReceiveBuffer.Remove(0, lLast + 1);
                return lText.Substring(0, lLast).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private void HandleMessage(MessageBase _Message)
        {
            switch (_Message.Type)
            {
                case EnumTypeMessage.Connect:
                case EnumTypeMessage.Disconnect:
                    InventoryResponseMessage lInventory = (InventoryResponseMessage)_Message;
                    m_IsTagConnected = lInventory.ConnectionType == EnumConnectionType.EnumHasConnected;
                    try
                    {
                        OnConnectionChanged(new ConnectionChangedEventArgs
                        {
                            TypeOfConnection = lInventory.ConnectionType,
                            TransponderName = lInventory.TransponderName
                        });
                    }
                    catch (Exception lException)
                    {
                        // A failing handler must not stop the reading of the port.
                        Trace.WriteLine("TransponderSerialPortMiddleware: ConnectionChanged handler failed: " + lException);
                    }
                    break;

                case EnumTypeMessage.ResponseCommand:
                case EnumTypeMessage.Error:
                    TaskCompletionSource<CommandResultMessage> lPending;
                    CommandBase lCommand;
                    lock (m_ReceiveLock)
                    {
                        lPending = m_PendingResult;
                        lCommand = m_PendingCommand;
                    }
                    if (lPending != null)
                    {
                        lPending.TrySetResult(new CommandResultMessage(lCommand, _Message));
                    }
                    break;
            }
        }

        public void Dispose()
        {
            m_SerialPortManager.EventDataReceived -= OnSerialPortDataReceived;
            m_SerialPortManager.Dispose();
        }
    }
}
