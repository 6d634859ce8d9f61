/*
 * Runs a background thread that refreshes every Feed in Feeds, at most once per update interval
 * and only while the network manager reports the LAN as available. Start creates the thread once.
 * Stop sets the stop flag and then blocks until the thread has ended. The stop flag and the update
 * interval are shared between the caller's thread and the worker.
 */
using System;
using System.Threading;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Service;
using Singletons;

namespace Obnotec.TISIS.Services.RSSFeed {
    public class RSSFeedService : IService {
        bool m_Stop;
        TimeSpan m_UpdateInterval;
        Thread m_Thread;

        INetworkManager m_NetworkManager;
        ObservableCollection<Feed> m_Feeds;

        public RSSFeedService(INetworkManager _NetworkManager) {
            m_NetworkManager = _NetworkManager;
            // The starting stop flag and the four parts of the update interval all come from the
            // resource reader.
            m_Stop = ResourceReader.ReadInt32(26004) != 0;
            // This TimeSpan constructor takes days, hours, minutes and seconds, in that order.
            m_UpdateInterval = new TimeSpan(ResourceReader.ReadInt32(26008),
                ResourceReader.ReadInt32(26012),
                ResourceReader.ReadInt32(26016),
                ResourceReader.ReadInt32(26020));
            Feeds = new ObservableCollection<Feed>();
        }

        /// <summary>
        /// A thread to update feeds when necessary.
        /// </summary>
        private void Process() {
            // Starting from DateTime.MinValue makes the elapsed time huge, so the first poll
            // updates at once unless the interval is larger than that gap.
            DateTime LastUpdate = DateTime.MinValue;
            while (!m_Stop) {
                if (DateTime.Now - LastUpdate > m_UpdateInterval) {
                    // LastUpdate only moves when the LAN is up, so an outage leads to a retry on
                    // the next poll rather than a wait of a full interval.
                    if (m_NetworkManager.IsLANAvailable) {
                        LastUpdate = DateTime.Now;
                        // This enumerates Feeds on the worker thread, and adding or removing feeds
                        // elsewhere during the loop makes the foreach throw.
                        foreach (Feed curFeed in Feeds) {
                            curFeed.Update();
                        }
                    }
                }
                Thread.Sleep(ResourceReader.ReadInt32(26000));
            }
        }

        /// <summary>
        /// Start the service.
        /// </summary>
        public void Start() {
            if (m_Thread != null)
                return;

            m_Thread = new Thread(Process);
            m_Thread.Start();
        }

        /// <summary>
        /// Stop this service.
        /// </summary>
        public void Stop() {
            if (m_Thread == null)
                return;

            // The loop in Process ends only when this resource value is non-zero.
            m_Stop = ResourceReader.ReadInt32(25992) != 0;

            // This waits for the worker to leave its loop, checking again after each sleep.
            while (m_Thread.IsAlive) {
                Thread.Sleep(ResourceReader.ReadInt32(25996));
            }

            // Clearing the reference lets Start create a new thread later.
            m_Thread = null;
        }

        /// <summary>
        /// Set and retreive feeds.
        /// </summary>
        public ObservableCollection<Feed> Feeds {
            get {
                return m_Feeds;
            }
            set {
                m_Feeds = value;
            }
        }
    }
}
