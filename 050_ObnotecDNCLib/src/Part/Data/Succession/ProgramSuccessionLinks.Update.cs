namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// Batch of changes on the links, as the succession ribbon brackets the restore of a saved
    /// succession (BeginUpdate ... EndUpdate).
    /// </summary>
    public partial class ProgramSuccessionLinks
    {
        private int m_UpdateCount;

        /// <summary>True between <see cref="BeginUpdate"/> and the matching <see cref="EndUpdate"/>.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsUpdating => m_UpdateCount > 0;

        public void BeginUpdate()
        {
            m_UpdateCount++;
        }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0)
                m_UpdateCount--;
        }
    }
}
