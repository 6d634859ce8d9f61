/*
 * Caches StopCodeSummary objects under one lock, using the same replacement and eviction scheme as
 * the stop code cache but with the summaries' own StartDateTime and EndDateTime and no truncation.
 * A new summary with the same start and the same end date as a stored one replaces it only if its
 * span is longer. After every add only the m_Size longest spans remain, 50 by default. Lookups
 * return the longest summary that starts exactly at the requested start and ends no later than the
 * requested end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.Client.Cache
{
    public class StopCodeSummaryCache
    {
        #region Attributes
        private Int32 m_Size;
        private List<StopCodeSummary> m_StopCodeSummaries;
        private Object m_CacheLock = new Object();
        #endregion

        #region Constructors
        public StopCodeSummaryCache(Int32 _Size=50)
        {
            m_Size = _Size;
            m_StopCodeSummaries = new List<StopCodeSummary>();
        }
        #endregion

        #region Public methodss
        public void AddEntry(StopCodeSummary _StopCodeSummary)
        {
            lock (m_CacheLock)
            {
                //Check if the current range can replace an existing one
                if (m_StopCodeSummaries.Any(s => s.StartDateTime == _StopCodeSummary.StartDateTime
                    && s.EndDateTime.Date==_StopCodeSummary.EndDateTime.Date))
                {
                    // A collision means equal start times plus ends on the same calendar day; the
                    // spans are then compared on the next line.
                    StopCodeSummary existingStopCodeCache = m_StopCodeSummaries.First(s => s.StartDateTime == _StopCodeSummary.StartDateTime
                         && s.EndDateTime.Date == _StopCodeSummary.EndDateTime.Date);
                    // Only a strictly longer span replaces the stored summary; a summary with an
                    // equal or shorter span is not stored.
                    if (existingStopCodeCache.EndDateTime - existingStopCodeCache.StartDateTime < _StopCodeSummary.EndDateTime - _StopCodeSummary.StartDateTime)
                    {
                        m_StopCodeSummaries.Remove(existingStopCodeCache);
                        m_StopCodeSummaries.Add(_StopCodeSummary);
                    }
                }
                else
                {
                    m_StopCodeSummaries.Add(_StopCodeSummary);
                }

                //Take the m_Size longest ranges and clean the others
                 m_StopCodeSummaries=m_StopCodeSummaries.OrderByDescending(s => s.EndDateTime - s.StartDateTime).Take(m_Size).ToList();

            }

        }

        /// <summary>
        /// Returns the longest summary that starts at _StarTime and ends at or before _EndTime.
        /// Both times are compared with full precision, so a difference below one second causes a
        /// miss, and a miss yields null.
        /// </summary>
        public StopCodeSummary GetStopCodeSummary(DateTime _StarTime, DateTime _EndTime)
        {
            lock (m_CacheLock)
            {
                if (HasCache(_StarTime, _EndTime))
                {
                    // Among several matches the longest wins; for example, summaries ending at
                    // 09:00 and 11:00 for a request ending at 12:00 return the 11:00 one.
                    return m_StopCodeSummaries.Where(s => s.StartDateTime == _StarTime
                        && s.EndDateTime <= _EndTime).OrderByDescending(s=>s.EndDateTime-s.StartDateTime).First();
                }

                return m_StopCodeSummaries.FirstOrDefault(s =>s.StartDateTime == _StarTime
                            && s.EndDateTime == _EndTime);
            }
        }

        /// <summary>
        /// An entry that ends before _EndTime still counts as a hit, so a partial range satisfies
        /// this check.
        /// </summary>
        public Boolean HasCache(DateTime _StarTime, DateTime _EndTime)
        {
            Boolean result = m_StopCodeSummaries.Any(s => s.StartDateTime == _StarTime
                            && s.EndDateTime <= _EndTime);

            return result;
        }
        #endregion
    }
}
