/*
 * Holds the per-connection state of a FOCAS CNC session: the handle, the selected path and PMC
 * unit, a reconnect flag and the last seen NC state. Each value is a plain read/write property
 * with no checks.
 */
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// Infos zur Verbindung
    /// </summary>
    public partial class FocasConnectionData
    {
        private ushort _Handle;
        private short _Path;
        private EnumPmcUnit _PmcUnit;
        private bool _NeedReconnect;
        private EnumNCState _NcState;

        /// <summary>
        /// This ushort has the same type as the handle parameter that the macro read and write
        /// methods take.
        /// </summary>
        public ushort Handle
        {
            get { return _Handle; }
            set { _Handle = value; }
        }

        public short CurrentPath
        {
            get { return _Path; }
            set { _Path = value; }
        }

        public EnumPmcUnit CurrentPmcUnit
        {
            get { return _PmcUnit; }
            set { _PmcUnit = value; }
        }

        public bool NeedReconnect
        {
            get { return _NeedReconnect; }
            set { _NeedReconnect = value; }
        }

        public EnumNCState LastState
        {
            get { return _NcState; }
            set { _NcState = value; }
        }
    }
}
