/*
 * Translates stop-bit settings between the RJCP and System.IO.Ports enums case by case, pairing
 * RJCP One5 with OnePointFive; both directions throw ArgumentOutOfRangeException for anything
 * else.
 */
using RJCP = RJCP.IO.Ports;
using Sys = System.IO.Ports;

using System;

namespace RFID.RS232.Communication.Extensions
{
  public static class StopBitsExtensions
  {
    public static Sys::StopBits ToSysStopBits(this RJCP::StopBits _StopBits)
    {
      switch (_StopBits)
      {
        case RJCP::StopBits.One:
          return Sys::StopBits.One;
        case RJCP::StopBits.One5:
          return Sys::StopBits.OnePointFive;
        case RJCP::StopBits.Two:
          return Sys::StopBits.Two;
        default:
          throw new ArgumentOutOfRangeException("_StopBits", (object) _StopBits, (string) null);
      }
    }

    public static RJCP::StopBits ToRJCPStopBits(this Sys::StopBits _StopBits)
    {
      switch (_StopBits)
      {
        case Sys::StopBits.One:
          return RJCP::StopBits.One;
        case Sys::StopBits.Two:
          return RJCP::StopBits.Two;
        case Sys::StopBits.OnePointFive:
          return RJCP::StopBits.One5;
        default:
          // System.IO.Ports StopBits.None has no case here, so converting it lands in this throw.
          throw new ArgumentOutOfRangeException("_StopBits", (object) _StopBits, (string) null);
      }
    }
  }
}
