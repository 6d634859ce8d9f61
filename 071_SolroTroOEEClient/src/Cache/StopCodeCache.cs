/*
 * Caches lists of stop codes by the time range they cover, with every time truncated to whole
 * seconds, and holds at most m_Size entries under one lock. AddEntry takes the range from the
 * earliest start and the latest end in the list. For a range with the same start and the same end
 * date as a stored one, only the longer range survives; afterwards only the m_Size longest ranges
 * are kept. Lookups accept any entry that starts exactly at the requested start and ends at or
 * before the requested end, and return the longest such entry. Every time passes through
 * RounDateTime, so stored and requested times compare equal even when their sub-second parts
 * differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.Client.Cache
{
    public class StopCodeCache
    {
        #region Attributes

        private Int32 m_Size;
        private List<StopCodeCacheEntry> m_StopCodesCacheEntries;
        private Object m_CacheLock = new Object();
        #endregion

        #region Constructor

        /// <summary>
        /// The default of 10 caps how many ranges survive the trim in AddEntry.
        /// </summary>
        public StopCodeCache(Int32 _Size = 10)
        {
            m_Size = _Size;
            m_StopCodesCacheEntries = new List<StopCodeCacheEntry>();
        }
        #endregion

        #region Public methods

        public void AddEntry(IList<StopCodeBase> _StopCodes)
        {
            lock (m_CacheLock)
            {
                //Get From and To taking the first and last stop code
               
                DateTime from = RounDateTime(_StopCodes.OrderBy(s => s.StartDateTime).First().StartDateTime);
                // The end comes from the latest EndDateTime, not from the stop code that starts
                // last. An empty _StopCodes makes First throw InvalidOperationException before
                // anything is stored.
                DateTime to = RounDateTime(_StopCodes.OrderByDescending(s => s.EndDateTime).First().EndDateTime);

                //Check if the current range can replace an existing one
                if (m_StopCodesCacheEntries.Any(s => s.From == from
                    && s.To.Date == to.Date))
                {
                    // The match key is the same From plus the same calendar day of To. For
                    // example, a stored 08:00–10:00 range and a new 08:00–12:00 range on the same
                    // day collide here.
                    StopCodeCacheEntry existingStopCodeCache = m_StopCodesCacheEntries.First(s => s.From == from
                          && s.To.Date == to.Date);
                    // The new list replaces the stored one only if its span is strictly longer: 4
                    // h beats 2 h, but an equal or shorter range is dropped without being stored.
                    if (existingStopCodeCache.To - existingStopCodeCache.From < to - from)
                    {
                        m_StopCodesCacheEntries.Remove(existingStopCodeCache);
                        m_StopCodesCacheEntries.Add(new StopCodeCacheEntry(from, to, _StopCodes));
                    }
                }
                else
                {
                    // The trim below sorts by span length, not by insertion order. A short range
                    // can therefore be evicted immediately after being added when m_Size longer
                    // ones exist.
                    m_StopCodesCacheEntries.Add(new StopCodeCacheEntry(from, to, _StopCodes));
                }

                //Take the m_Size longest ranges and clean the others
                  m_StopCodesCacheEntries=m_StopCodesCacheEntries.OrderByDescending(s => s.To - s.From).Take(m_Size).ToList();
            }
        }

        /// <summary>
        /// Returns the longest cached entry that begins at the truncated start and ends no later
        /// than the truncated end, or null. The entry may cover less than the requested span, so a
        /// caller may have to fetch the rest.
        /// </summary>
        public StopCodeCacheEntry GetStopCode(DateTime _StarTime, DateTime _EndTime)
        {
            _StarTime = RounDateTime(_StarTime);
            _EndTime = RounDateTime(_EndTime);

            lock (m_CacheLock)
            {
                if (HasCache(_StarTime, _EndTime))
                {
                    // For a request ending at 12:00, entries ending at 09:00 and at 11:00 both
                    // qualify, and ordering by span picks the 11:00 one.
                    return m_StopCodesCacheEntries.Where(s => s.From == _StarTime
                        && s.To <= _EndTime)
                                .OrderByDescending(s => s.To - s.From)
                                .First();
                }
            }
            return null;
        }

        public Boolean HasCache(DateTime _StarTime, DateTime _EndTime)
        {
            // The times are truncated again here so that a direct call from outside matches in the
            // same way as a call from GetStopCode.
            _StarTime = RounDateTime(_StarTime);
            _EndTime = RounDateTime(_EndTime);

            Boolean result = m_StopCodesCacheEntries.Any(s => s.From == _StarTime
                            && s.To <= _EndTime);

            return result;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Truncates rather than rounds: 10:15:30.750 becomes 10:15:30.000, by subtracting the
        /// ticks beyond the last whole second. AddTicks keeps the Kind of the input.
        /// </summary>
        public static DateTime RounDateTime(DateTime _DateTime)
        {
            return _DateTime.AddTicks(-(_DateTime.Ticks % TimeSpan.TicksPerSecond));
        }

        #endregion


        #region Subclasses

        /// <summary>
        /// Immutable range plus the stop code list reference it was given; the list object is
        /// stored as passed, so later changes to it by the caller show through Cache.
        /// </summary>
        public class StopCodeCacheEntry
        {

            #region Attributes

            private DateTime m_From;
            private DateTime m_To;
            private IList<StopCodeBase> m_Cache;

            #endregion

            #region Accessors

            public DateTime From
            {
                get
                {
                    return m_From;
                }
            }

            public DateTime To
            {
                get
                {
                    return m_To;
                }
            }

            public IList<StopCodeBase> Cache
            {
                get
                {
                    return m_Cache;
                }
            }

            #endregion

            #region Constructor

            public StopCodeCacheEntry(DateTime _From, DateTime _To, IList<StopCodeBase> _Cache)
            {
                m_From = _From;
                m_To = _To;
                m_Cache = _Cache;
            }
            #endregion
        }

        #endregion


    }
}
