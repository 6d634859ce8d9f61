using System.IO.Ports;

namespace RFID.RS232.Communication
{
  /// <summary>
  /// Serial port settings kept in CommunicationConfig.xml beside the assembly; a new instance holds
  /// the reader defaults (115200 baud, 8 data bits, one stop bit, no parity, no flow control).
  /// </summary>
  public class SerialPortConfig
  {
    public SerialPortConfig()
    {
      this.PortName = string.Empty;
      this.BaudRate = 115200;
      this.DataBits = 8;
      this.StopBits = StopBits.One;
      this.Parity = Parity.None;
      this.FlowControl = Handshake.None;
      this.DtrEnable = false;
      this.RtsEnable = false;
    }

    public string PortName { get; set; }

    public int BaudRate { get; set; }

    public int DataBits { get; set; }

    public StopBits StopBits { get; set; }

    public Parity Parity { get; set; }

    public Handshake FlowControl { get; set; }

    public bool DtrEnable { get; set; }

    public bool RtsEnable { get; set; }
  }
}
