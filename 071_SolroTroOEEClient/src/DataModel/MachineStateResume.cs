/*
 * Holds a list of MachineStateDuration items and prints them as one string. The list starts empty,
 * and assigning a new list copies it into a fresh List.
 */
using System;
using System.Collections.Generic;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Client.DataModel
{
    public class MachineStateResume
    {
        #region Fields
        private IList<MachineStateDuration> m_StateDurations;
        #endregion

        #region Constructors

        public MachineStateResume()
        {
            m_StateDurations = new List<MachineStateDuration>();
        }

        #endregion

        #region Accessors

        public IList<MachineStateDuration> StateDurations
        {
            get { return m_StateDurations; }
            // The copy means later changes to the caller's list do not show up here. Assigning
            // null throws ArgumentNullException from the List constructor.
            set { m_StateDurations = new List<MachineStateDuration>(value); }
        }
        #endregion

        #region Converters
        public override String ToString()
        {
            // Each item is prefixed with "; ", so the result starts with "; " and is the empty
            // string when there are no durations.
            String result = "";
            foreach (MachineStateDuration stateDuration in m_StateDurations)
            {
                result += "; " + stateDuration.ToString();
            }
            return result;
        }
        #endregion
    }
}
