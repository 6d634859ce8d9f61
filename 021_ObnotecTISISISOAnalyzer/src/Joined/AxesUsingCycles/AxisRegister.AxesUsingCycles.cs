// What G920 reads and writes on an axis register: the spindle of its axis and the value of the axis under a spindle.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class AxisRegister
    {
        /// <summary>Number of the spindle the register's axis is associated with (<see cref="Axis.AssociateSpindle"/>); 0 when none.</summary>
        public Int32Value CurrentSpindle
        {
            get { return this.Axis != null && this.Axis.AssociateSpindle != null ? this.Axis.AssociateSpindle.Number : 0; }
        }

        /// <summary>Value of the axis of that number in the register (G920, transfer phase); not determined.</summary>
        public void SetValue(int _Axis, double _Value)
        {
            throw new NotSupportedException("SetValue(int, double): target not determined");
        }
    }
}
