/*
 * Holds one shared serial port, opens it from settings stored as XML next to the assembly, and
 * forwards its data-received events to subscribers. InstanceOf lazily creates the single manager;
 * Open loads the settings file, or resets and saves defaults when loading it throws, then copies
 * the settings onto the port and subscribes to DataReceived before opening. The read and write
 * helpers throw unless the port is open. Dispose unsubscribes and closes the port only when it is
 * open.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using RFID.RS232.Communication.Extensions;
using System.IO.Ports;

namespace RFID.RS232.Communication
{
  public class SerialPortManager : IDisposable
  {
    private SerialPortConfig _serialPortConfig;

    public readonly SerialPort m_SerialPort;

    public static string CONFIGURATION_FILENAME;

    /// <summary>
    /// Private so instances come only from InstanceOf; the file path is filled in only if nothing
    /// assigned CONFIGURATION_FILENAME earlier, so a caller can set it before first access.
    /// </summary>
    private SerialPortManager()
    {
      this.m_SerialPort = new SerialPort();
      // Read waits at most 500 ms for data before throwing TimeoutException.
      this.m_SerialPort.ReadTimeout = 500;
      if (SerialPortManager.CONFIGURATION_FILENAME == null)
        SerialPortManager.CONFIGURATION_FILENAME = Path.Combine(Path.GetDirectoryName(typeof (SerialPortManager).Assembly.Location), "CommunicationConfig.xml");
    }

    public event EventHandler<EventArgs> EventDataReceived;

    /// <summary>
    /// A missing file counts as loaded, so defaults are reset and written back only when reading or
    /// parsing an existing file throws.
    /// </summary>
    private void EnsureConfiguration()
    {
      if (this.LoadConfiguration())
        return;
      this.ResetConfiguration();
      this.SaveConfiguration();
    }

    protected virtual void OnEventDataReceived(SerialDataReceivedEventArgs _E)
    {
      // The local copy keeps a subscriber removed on another thread between the check and the call
      // from causing a null invocation; DataReceived is raised on a secondary thread.
      EventHandler<EventArgs> eventDataReceived = this.EventDataReceived;
      if (eventDataReceived == null)
        return;
      eventDataReceived(this, _E);
    }

    public bool Open()
    {
      // Returning early keeps repeated calls from re-reading settings or attaching a second
      // DataReceived handler.
      if (this.m_SerialPort.IsOpen)
        return true;
      this.EnsureConfiguration();
      // A null or empty port name throws instead of returning false.
      if (string.IsNullOrEmpty(this.SerialPortConfiguration.PortName))
        throw new Exception("no config");
      try
      {
        this.m_SerialPort.PortName = this.SerialPortConfiguration.PortName;
        this.m_SerialPort.BaudRate = this.SerialPortConfiguration.BaudRate;
        this.m_SerialPort.DataBits = this.SerialPortConfiguration.DataBits;
        this.m_SerialPort.StopBits = this.SerialPortConfiguration.StopBits;
        this.m_SerialPort.Parity = this.SerialPortConfiguration.Parity;
        this.m_SerialPort.Handshake = this.SerialPortConfiguration.FlowControl;
        this.m_SerialPort.DtrEnable = this.SerialPortConfiguration.DtrEnable;
        this.m_SerialPort.RtsEnable = this.SerialPortConfiguration.RtsEnable;
        // Applies to WriteLine and to the text decoded by ReadExisting.
        this.m_SerialPort.Encoding = System.Text.Encoding.UTF8;
        this.m_SerialPort.DataReceived += new SerialDataReceivedEventHandler(this.m_SerialPort_EventDataReceived);
        this.m_SerialPort.Open();
      }
      catch (Exception ex)
      {
        // Removing the handler attached above means a failed attempt leaves none behind and a
        // retry does not add a second one.
        this.m_SerialPort.DataReceived -= new SerialDataReceivedEventHandler(this.m_SerialPort_EventDataReceived);
        return false;
      }
      return true;
    }

    // 入力電文を破棄
    public void DiscardBuffer()
    {
      this.m_SerialPort.DiscardInBuffer();
      this.m_SerialPort.DiscardOutBuffer();
    }

    public void WriteLine(string _Line)
    {
      if (!this.m_SerialPort.IsOpen)
        throw new Exception("port not open");
      if (!this.m_SerialPort.CanWrite)
        throw new Exception("not write mode");
      // The port's NewLine is appended after the text.
      this.m_SerialPort.WriteLine(_Line);
    }

    public int Read(byte[] _Buffer, int _Offset, int _Count)
    {
      if (!this.m_SerialPort.IsOpen)
        throw new Exception("port not open");
      if (!this.m_SerialPort.CanRead)
        throw new Exception("no read port");
      // Returns the count actually copied, which can be fewer than _Count; throws TimeoutException
      // after 500 ms with nothing received.
      return this.m_SerialPort.Read(_Buffer, _Offset, _Count);
    }

    public string ReadToEnd()
    {
      if (!this.m_SerialPort.IsOpen)
        throw new Exception("port not open");
      if (!this.m_SerialPort.CanRead)
        throw new Exception("no read port");
      // Returns only what is already buffered, without waiting; empty when nothing is pending.
      return this.m_SerialPort.ReadExisting();
    }

    public void Flush()
    {
      if (!this.m_SerialPort.IsOpen)
        throw new Exception("port not open");
      if (!this.m_SerialPort.CanRead)
        throw new Exception("no read port");
      this.m_SerialPort.Flush();
    }

    /// <summary>
    /// Changes only the in-memory settings, leaving DtrEnable and RtsEnable as they were; Open
    /// reloads the file first, so when the file exists these values are replaced unless
    /// SaveConfiguration runs before Open.
    /// </summary>
    public void SetConfiguration(string _PortName, int _BaudRate = 115200, int _DataBits = 8, System.IO.Ports.StopBits _StopBits = System.IO.Ports.StopBits.None, System.IO.Ports.Parity _Parity = System.IO.Ports.Parity.None, System.IO.Ports.Handshake _FlowControl = System.IO.Ports.Handshake.None)
    {
      if (this.SerialPortConfiguration == null)
        this.SerialPortConfiguration = new SerialPortConfig();
      this.SerialPortConfiguration.PortName = _PortName;
      this.SerialPortConfiguration.BaudRate = _BaudRate;
      this.SerialPortConfiguration.DataBits = _DataBits;
      this.SerialPortConfiguration.StopBits = _StopBits;
      this.SerialPortConfiguration.Parity = _Parity;
      this.SerialPortConfiguration.FlowControl = _FlowControl;
    }

    public void Dispose()
    {
      // A second call returns here because the port is already closed.
      if (!this.m_SerialPort.IsOpen)
        return;
      this.m_SerialPort.DataReceived -= new SerialDataReceivedEventHandler(this.m_SerialPort_EventDataReceived);
      this.m_SerialPort.Close();
    }

    private void m_SerialPort_EventDataReceived(object _S, SerialDataReceivedEventArgs _E)
    {
      this.OnEventDataReceived(_E);
    }

    private bool LoadConfiguration()
    {
      FileInfo fileInfo = new FileInfo(SerialPortManager.CONFIGURATION_FILENAME);
      // Returns true without assigning anything, so the configuration keeps whatever
      // SetConfiguration or an earlier load put there.
      if (!fileInfo.Exists)
        return true;
      try
      {
        using (StreamReader streamReader = fileInfo.OpenText())
          this.SerialPortConfiguration = (SerialPortConfig) new XmlSerializer(typeof (SerialPortConfig)).Deserialize(streamReader);
      }
      catch (Exception ex)
      {
        return false;
      }
      return true;
    }

    public bool SaveConfiguration()
    {
      try
      {
        // Overwrites the file; any write or serialization error is reported only as false.
        using (StreamWriter streamWriter = new StreamWriter(SerialPortManager.CONFIGURATION_FILENAME))
          new XmlSerializer(typeof (SerialPortConfig)).Serialize(streamWriter, SerialPortConfiguration);
      }
      catch (Exception ex)
      {
        return false;
      }
      return true;
    }

    private void ResetConfiguration()
    {
      this.SerialPortConfiguration = new SerialPortConfig();
    }

    public SerialPortConfig SerialPortConfiguration
    {
      get
      {
        return this._serialPortConfig;
      }
      private set
      {
        this._serialPortConfig = value;
      }
    }

    public int BytesToRead
    {
      get
      {
        return this.m_SerialPort.BytesToRead;
      }
    }

    public bool IsOpen
    {
      get
      {
        return this.m_SerialPort.IsOpen;
      }
    }

  /// <summary>
  /// Lazily created on first access with a plain null check and no locking.
  /// </summary>
  private static SerialPortManager _instance;
    public static SerialPortManager InstanceOf
    {
      get
      {
        SerialPortManager local = _instance;
        if (local == null)
        {
          return (_instance = new SerialPortManager());
        }
        return local;
      }
    }
  }
}
