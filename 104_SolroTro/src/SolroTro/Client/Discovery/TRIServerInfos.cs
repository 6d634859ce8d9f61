/*
 * Holds one discovered server's name, http URL and machine id, set once in the constructor and
 * exposed read-only. The discovery code passes 0 as the machine id when a reply carries none.
 */
namespace SolroTro.Client.Discovery
{
    public class TRIServerInfos
    {
        string m_Name;
        string m_Url;
        long m_MachineId;

        public TRIServerInfos(string _ServerName, string _ServerURL, long _MachineId)
        {
            m_Name = _ServerName;
            m_Url = _ServerURL;
            m_MachineId = _MachineId;
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        public string URL
        {
            get
            {
                return m_Url;
            }
        }

        public long MachineId
        {
            get 
            {
                return m_MachineId;
            }
        }
    }
}
