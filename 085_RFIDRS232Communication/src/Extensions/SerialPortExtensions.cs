using System.IO.Ports;

namespace RFID.RS232.Communication.Extensions
{
  /// <summary>
  /// Stream members that SerialPortManager reads on its port, taken from the port's stream.
  /// </summary>
  public static class SerialPortExtensions
  {
    extension(SerialPort _Port)
    {
      public bool CanRead => _Port.BaseStream.CanRead;

      public bool CanWrite => _Port.BaseStream.CanWrite;
    }

    public static void Flush(this SerialPort _Port)
    {
      _Port.BaseStream.Flush();
    }
  }
}
