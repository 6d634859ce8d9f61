// Stand-in for the SolroTro machine server's ITCService (the machine's own server, not in the
// repository): the operations the events history export calls, answered from the history the
// stand-in holds (a HistoryElementList XML file, the data contract of the wire).
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;

namespace MachineServer
{
    public class MachineService
    {
        private readonly HistoryElementList m_History;

        public MachineService(HistoryElementList _History)
        {
            m_History = _History;
        }

        /// <summary>
        /// Reads a history file written with the DataContractSerializer; no file means no history.
        /// </summary>
        public static HistoryElementList LoadHistory(string _Path)
        {
            if (_Path == null || !System.IO.File.Exists(_Path))
            {
                return new HistoryElementList();
            }

            using (FileStream stream = System.IO.File.OpenRead(_Path))
            {
                return (HistoryElementList)new DataContractSerializer(typeof(HistoryElementList)).ReadObject(stream);
            }
        }

        /// <summary>
        /// The server is built against the same contract revision as its clients.
        /// </summary>
        public long GetServiceVersion()
        {
            return typeof(ITCService).Assembly.GetName().Version.Major;
        }

        /// <summary>
        /// Elements whose TimeStamp lies between the two bounds, both included, in stored order.
        /// </summary>
        public HistoryElementList GetHistoryElementsByDate(long _From, long _To)
        {
            return new HistoryElementList(m_History.Where(e => e.TimeStamp >= _From && e.TimeStamp <= _To));
        }
    }
}
