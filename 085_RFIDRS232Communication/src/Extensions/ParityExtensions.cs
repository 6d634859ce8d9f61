/*
 * Maps parity settings between the RJCP and System.IO.Ports enums member by member in both
 * directions; unlike a cast, any value outside the five named members throws
 * ArgumentOutOfRangeException carrying that value.
 */
using System;
using RJCP = RJCP.IO.Ports;
using Sys = System.IO.Ports;

namespace RFID.RS232.Communication.Extensions
{
  public static class ParityExtensions
  {
    public static Sys::Parity ToSysParity(this RJCP::Parity _Parity)
    {
      switch (_Parity)
      {
        case RJCP::Parity.None:
          return Sys::Parity.None;
        case RJCP::Parity.Odd:
          return Sys::Parity.Odd;
        case RJCP::Parity.Even:
          return Sys::Parity.Even;
        case RJCP::Parity.Mark:
          return Sys::Parity.Mark;
        case RJCP::Parity.Space:
          return Sys::Parity.Space;
        default:
          // Reached only by a number with no named member, such as one cast from an integer; the
          // null message makes the exception use its default text.
          throw new ArgumentOutOfRangeException("_Parity", (object) _Parity, (string) null);
      }
    }

    public static RJCP::Parity ToRJCPParity(this Sys::Parity _Parity)
    {
      switch (_Parity)
      {
        case Sys::Parity.None:
          return RJCP::Parity.None;
        case Sys::Parity.Odd:
          return RJCP::Parity.Odd;
        case Sys::Parity.Even:
          return RJCP::Parity.Even;
        case Sys::Parity.Mark:
          return RJCP::Parity.Mark;
        case Sys::Parity.Space:
          return RJCP::Parity.Space;
        default:
          throw new ArgumentOutOfRangeException("_Parity", (object) _Parity, (string) null);
      }
    }
  }
}
