/*
 * Carries one TimeSlot from the OEE data model as an event payload. The value is fixed when the
 * args are constructed and cannot be replaced.
 */
using System;

namespace TISIS.i40.Controls.TimeSlot
{
  public class TimeSlotEventArgs : EventArgs
  {
    SolroTro.OEE.DataModel.TimeSlot m_TimeSlot;

    public TimeSlotEventArgs(SolroTro.OEE.DataModel.TimeSlot _TimeSlot)
    {
      m_TimeSlot = _TimeSlot;
    }
    public SolroTro.OEE.DataModel.TimeSlot TimeSlot
    {
      get { return m_TimeSlot; }
    }
  }
}
