using System;

namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// Program data available on the NC describing a channel
    /// </summary>
    public partial class NCProgramChannelInfo
    {
        /// <summary>
        /// Size of the program in byte
        /// </summary>
        private int m_Size;

        /// <summary>
        /// Comment attached to the program
        /// </summary>
        private string m_Comment;

        /// <summary>
        /// Last modification date of the program channel
        /// </summary>
        private DateTime m_Date;

        /// <summary>
        /// Path of the program channel
        /// </summary>
        private int m_Path;

        /// <summary>
        /// Default constructor
        /// </summary>
        public NCProgramChannelInfo()
        {

        }

        /// <summary>
        /// Size of the program in byte
        /// </summary>
        public int Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>
        /// Comment attached to the program
        /// </summary>
        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        /// <summary>
        /// Last modification date of the program channel
        /// </summary>
        public DateTime Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        /// <summary>
        /// Get the date in string format for the file transfer log.
        /// </summary>
        public string DateText
        {
            // The date uses the current culture's short format, so the log text changes with the
            // machine's locale and the time of day is lost.
            get 
            {
                DateTime date = Date; 
                return date.ToShortDateString(); 
            }
        }

        /// <summary>
        /// Path of the program channel.
        /// </summary>
        public int Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }
        
    }
}
