/*
 * Holds up to m_Size machine-state summaries, matched by their exact StartDateTime with no
 * rounding. AddEntry keeps one summary per start time and end day, preferring the longest span. It
 * then trims the list to the longest spans. GetStateSummary returns the longest summary that
 * starts at the requested time and ends no later than the requested end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.Client.Cache
{
    public class MachineStateSummaryCache
    {
        private Int32 m_Size;
        private List<MachineStateSummary> m_MachineStateSummaries;

        public MachineStateSummaryCache(Int32 _Size = 50)
        {
            m_Size = _Size;
            m_MachineStateSummaries = new List<MachineStateSummary>();
        }

        private Object m_CacheLock = new Object();

        public void AddEntry(MachineStateSummary _MachineStateSummary)
        {
            lock (m_CacheLock)
            {
                // Entries match on exact StartDateTime and the calendar day of EndDateTime. A
                // summary for a different end day is added alongside the existing one.
                if (m_MachineStateSummaries.Any(s => s.StartDateTime == _MachineStateSummary.StartDateTime && s.EndDateTime.Date == _MachineStateSummary.EndDateTime.Date))
                {
                    var _Entry = m_MachineStateSummaries.First(s => s.StartDateTime == _MachineStateSummary.StartDateTime && s.EndDateTime.Date == _MachineStateSummary.EndDateTime.Date);

                    if (_Entry.EndDateTime - _Entry.StartDateTime < _MachineStateSummary.EndDateTime - _MachineStateSummary.StartDateTime)
                    {
                        m_MachineStateSummaries.Remove(_Entry);

                        m_MachineStateSummaries.Add(_MachineStateSummary);
                    }
                }
                else
                {
                    m_MachineStateSummaries.Add(_MachineStateSummary);
                }

                // Sorting by span length before taking m_Size drops the shortest summaries once
                // the list exceeds its limit.
                m_MachineStateSummaries = m_MachineStateSummaries.OrderByDescending(s => s.EndDateTime - s.StartDateTime).Take(m_Size).ToList();
            }
        }

        public MachineStateSummary GetStateSummary(DateTime _StarTime, DateTime _EndTime)
        {
            lock (m_CacheLock)
            {
                if (HasCache(_StarTime, _EndTime))
                {
                    return m_MachineStateSummaries.Where(s => s.StartDateTime == _StarTime && s.EndDateTime <= _EndTime)
                        .OrderByDescending(s => s.EndDateTime - s.StartDateTime).First();
                }
                else
                {
                    // An exact start-and-end match would already satisfy HasCache, so this branch
                    // yields null when reached.
                    return m_MachineStateSummaries.FirstOrDefault(s=>s.StartDateTime == _StarTime && s.EndDateTime == _EndTime);
                }
            }
        }

        public Boolean HasCache(DateTime _StarTime, DateTime _EndTime)
        {
            // Compares raw DateTime values, so callers must pass the same tick-precise start used
            // when the summary was added.
            return m_MachineStateSummaries.Any(s => s.StartDateTime == _StarTime && s.EndDateTime <= _EndTime);
        }
    }
}
