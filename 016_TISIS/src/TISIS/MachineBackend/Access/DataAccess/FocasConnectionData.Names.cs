using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    ///     Names under which the connection service reads and writes a thread's connection state.
    /// </summary>
    public partial class FocasConnectionData
    {
        private short _ConnectionError;

        public ushort ConnectionID
        {
            get { return Handle; }
            set { Handle = value; }
        }

        public short ActivePath
        {
            get { return CurrentPath; }
            set { CurrentPath = value; }
        }

        public EnumPmcUnit ActivePmcUnit
        {
            get { return CurrentPmcUnit; }
            set { CurrentPmcUnit = value; }
        }

        public bool NeedNewConnection
        {
            get { return NeedReconnect; }
            set { NeedReconnect = value; }
        }

        public EnumNCState NcState
        {
            get { return LastState; }
            set { LastState = value; }
        }

        /// <summary>
        ///     Last Focas error of the connection (EW_PROTOCOL and EW_SOCKET make the next call open a new handle).
        /// </summary>
        public short ConnectionError
        {
            get { return _ConnectionError; }
            set { _ConnectionError = value; }
        }
    }
}
