/*
 * Carries a connection type and a transponder name to handlers of a connection-change event.
 */
using RFID.RS232.TransponderMiddleware.Enums;
using System;

namespace RFID.RS232.TransponderMiddleware.EventArgs
{
    public class ConnectionChangedEventArgs : System.EventArgs
    {
        #region Constructors

        public ConnectionChangedEventArgs()
        {

        }

        #endregion

        #region Properties

        public EnumConnectionType TypeOfConnection { set; get; }

        public string TransponderName { get; set; }

        #endregion
    }
}
