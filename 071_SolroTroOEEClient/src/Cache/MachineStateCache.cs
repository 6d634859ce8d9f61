/*
 * Keeps a bounded, lock-guarded list of machine-state batches, each keyed by a time range
 * truncated to whole seconds. AddEntry derives the range from the batch itself and stores it. For
 * a given start time and calendar day of the end, only the longest range is kept. After every add,
 * only the m_Size longest ranges survive. GetMachineState and HasCache round the requested bounds
 * the same way, so lookups compare equal to stored keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.Client.Cache
{
    public class MachineStateCache
    {
        /// <summary>
        /// Upper bound on the entry count, enforced by the trim at the end of AddEntry.
        /// </summary>
        private Int32 m_Size;

        public MachineStateCache(Int32 _Size = 10)
        {
            m_Size = _Size;
            m_MachineStatesCacheEntries = new List<MachineSateCacheEntry>();
        }

        private Object m_CacheLock = new Object();

        public void AddEntry(IList<MachineStateBase> _MachineStates)
        {
            lock (m_CacheLock)
            {
                // From is the earliest StartDateTime and To the latest EndDateTime, both truncated
                // to the second. An empty list makes First throw InvalidOperationException.
                var _From = RounDateTime(_MachineStates.OrderBy(s => s.StartDateTime).First().StartDateTime);
                var _To = RounDateTime(_MachineStates.OrderByDescending(s => s.EndDateTime).First().EndDateTime);

                if (m_MachineStatesCacheEntries.Any(s => s.From == _From && s.To.Date == _To.Date))
                {
                    var _Entry = m_MachineStatesCacheEntries.First(s => s.From == _From && s.To.Date == _To.Date);

                    // A same-day entry is replaced only by a longer span. For example, 08:00–12:00
                    // gives way to 08:00–15:00, but an incoming 08:00–10:00 is dropped.
                    if (_Entry.To - _Entry.From < _To - _From)
                    {
                        m_MachineStatesCacheEntries.Remove(_Entry);

                        m_MachineStatesCacheEntries.Add(new MachineSateCacheEntry(_From, _To, _MachineStates));
                    }
                }
                else
                {
                    m_MachineStatesCacheEntries.Add(new MachineSateCacheEntry(_From, _To, _MachineStates));
                }

                // Sorting by span length and taking m_Size evicts the shortest ranges first, not
                // the oldest.
                m_MachineStatesCacheEntries = m_MachineStatesCacheEntries.OrderByDescending(s => s.To - s.From).Take(m_Size).ToList();
            }
        }

        /// <summary>
        /// Returns the longest entry that starts exactly at the rounded start and ends no later
        /// than the rounded end, so it may cover only part of the request. Returns null when none
        /// fits.
        /// </summary>
        public MachineSateCacheEntry GetMachineState(DateTime _StarTime, DateTime _EndTime)
        {
            _StarTime = RounDateTime(_StarTime);
            _EndTime = RounDateTime(_EndTime);
            lock (m_CacheLock)
            {
                if (HasCache(_StarTime, _EndTime))
                {
                    return m_MachineStatesCacheEntries.Where(s => s.From == _StarTime && s.To <= _EndTime)
                        .OrderByDescending(s => s.To - s.From).First();
                }
            }

            return null;
        }

        public Boolean HasCache(DateTime _StarTime, DateTime _EndTime)
        {
            _StarTime = RounDateTime(_StarTime);
            _EndTime = RounDateTime(_EndTime);
            return m_MachineStatesCacheEntries.Any(s => s.From == _StarTime && s.To <= _EndTime);
        }

        /// <summary>
        /// Removes the sub-second ticks, e.g. 10:00:05.7 becomes 10:00:05.
        /// </summary>
        public static DateTime RounDateTime(DateTime _DateTime)
        {
            return _DateTime.AddTicks(-(_DateTime.Ticks % TimeSpan.TicksPerSecond));
        }

        public class MachineSateCacheEntry
        {
            private DateTime m_From;
            public DateTime From
            {
                get
                {
                    return m_From;
                }
            }
            private DateTime m_To;
            public DateTime To
            {
                get
                {
                    return m_To;
                }
            }
            private IList<MachineStateBase> m_Cache;
            public IList<MachineStateBase> Cache
            {
                get
                {
                    return m_Cache;
                }
            }
            public MachineSateCacheEntry(DateTime _From, DateTime _To, IList<MachineStateBase> _Cache)
            {
                m_From = _From;
                m_To = _To;
                m_Cache = _Cache;
            }
        }

        /// <summary>
        /// Reassigned by the trim in AddEntry, inside m_CacheLock.
        /// </summary>
        private List<MachineSateCacheEntry> m_MachineStatesCacheEntries;
    }
}
