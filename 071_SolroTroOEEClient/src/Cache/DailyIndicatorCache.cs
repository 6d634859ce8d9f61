/*
 * Keeps a bounded list of Indicator objects, each keyed by its exact start and end time. All
 * changes happen under one lock. AddEntry ignores a duplicate range and then trims the list to the
 * last m_Size entries. GetIndicator moves a hit to the end of the list, so the next trim drops the
 * entries that were least recently added or read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Client.Cache
{
    public class DailyIndicatorCache
    {
        #region Attributes
        private Int32 m_Size;
        private List<Indicator> m_DailyIndicatorCache;
        private Object m_CacheLock = new Object();
        #endregion

        #region Constructors

        public DailyIndicatorCache(Int32 _Size = 500)
        {
            m_Size = _Size;
            m_DailyIndicatorCache = new List<Indicator>();
        }
        #endregion

        #region Public Methods
        public void AddEntry(Indicator _Indicator)
        {
            lock (m_CacheLock)
            {
                // Matching uses exact equality of both times. If the range is already cached, the
                // stored Indicator is kept and the new one is discarded.
                if (!m_DailyIndicatorCache.Any(i => i.StartDateTime == _Indicator.StartDateTime
                    && i.EndDateTime == _Indicator.EndDateTime))
                {
                    m_DailyIndicatorCache.Add(_Indicator);
                }

                // Keeps the newest m_Size entries in their order. For example, with m_Size 500 and
                // 501 entries, Reverse, Take(500) and Reverse drop only index 0.
                m_DailyIndicatorCache = m_DailyIndicatorCache.AsEnumerable().Reverse().Take(m_Size).Reverse().ToList();
            }
        }

        /// <summary>
        /// Returns the Indicator whose start and end equal the arguments exactly, or null when none
        /// is cached.
        /// </summary>
        public Indicator GetIndicator(DateTime _StarTime, DateTime _EndTime)
        {
            Indicator result = null;
            lock (m_CacheLock)
            {
                if (HasCache(_StarTime, _EndTime))
                {
                    result = m_DailyIndicatorCache.First(i => i.StartDateTime == _StarTime
                        && i.EndDateTime == _EndTime);
                    // Removing the hit and adding it again moves it to the end of the list, so a
                    // later trim in AddEntry keeps it longest.
                    m_DailyIndicatorCache.Remove(result);
                    m_DailyIndicatorCache.Add(result);
                    return result;
                }
            }
            return null;
        }

        public Boolean HasCache(DateTime _StarTime, DateTime _EndTime)
        {
            Boolean result = m_DailyIndicatorCache.Any(i => i.StartDateTime == _StarTime
                            && i.EndDateTime == _EndTime);

            return result;
        }
        #endregion

    }
}
