using System.Collections.Generic;
using Singletons;

namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// Program data available on the NC
    /// </summary>
    public partial class NCProgramInfo
    {
        /// <summary>
        /// Main number of the program
        /// </summary>
        private int m_Number;

        /// <summary>
        /// Infos for each channel
        /// </summary>
        private List<NCProgramChannelInfo> m_ChannelInfos;

        /// <summary>
        /// Default constructor
        /// </summary>
        public NCProgramInfo()
        {
            // The list is created here so that ChannelInfos.Add can be called on a new instance
            // without a null check.
            m_ChannelInfos = new List<NCProgramChannelInfo>();
        }

        /// <summary>
        /// Main number of the program
        /// </summary>
        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        /// <summary>
        /// Name of the program.
        /// </summary>
        public string Name
        {
            // The name is always derived from Number with a fixed prefix and cannot be set on its
            // own.
            get { return StringResources.ReadInternedString(23945) + Number.ToString(); }
        }

        /// <summary>
        /// Infos for each channel
        /// </summary>
        public List<NCProgramChannelInfo> ChannelInfos
        {
            get { return m_ChannelInfos; }
            set { m_ChannelInfos = value; }
        }
    }
}
