/*
 * Converts handshake settings between the RJCP and System.IO.Ports enums by casting, so each value
 * keeps its underlying integer rather than being matched by name.
 */
using Sys = System.IO.Ports;
using RJCP = RJCP.IO.Ports;

namespace RFID.RS232.Communication.Extensions
{
  public static class HandshakeExtensions
  {
    public static Sys::Handshake ToSysHandshake(this RJCP::Handshake _Handshake)
    {
      return (Sys::Handshake) _Handshake;
    }

    public static RJCP::Handshake ToRJCPHandshake(this Sys::Handshake _Handshake)
    {
      return (RJCP::Handshake) _Handshake;
    }
  }
}
