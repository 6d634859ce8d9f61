/*
 * Extends the shared parameter description with two flags, write protection and whether a change
 * needs the power off. Both are plain stored values with no checks and no change notification.
 */
namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters
{
    public partial class CncParameterInfo : CncParameterInfoBase
    {
        /// <summary>
        /// Both flags start as false, so a new instance reads as writable and needing no power
        /// cycle until a caller sets them.
        /// </summary>
        private bool _WriteProtected;
        private bool _MustBePowerOff;

        public CncParameterInfo() : base()
        {
        }

        public bool WriteProtected
        {
            get
            {
                return this._WriteProtected;
            }
            set
            {
                this._WriteProtected = value;
            }
        }

        public bool MustBePowerOff
        {
            get
            {
                return this._MustBePowerOff;
            }
            set
            {
                this._MustBePowerOff = value;
            }
        }
    }
}
