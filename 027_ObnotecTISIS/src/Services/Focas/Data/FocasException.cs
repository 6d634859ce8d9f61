using System;
using Singletons;

namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// Exception for the focas exception.
    /// </summary>
    public partial class FocasException : Exception
    {
        /// <summary>
        /// Code of the error.
        /// </summary>
        private short m_ErrorCode;

        /// <summary>
        /// Location of the error.
        /// </summary>
        private string m_Location;

        /// <summary>
        /// More details of the error.
        /// </summary>
        private short m_DetailErrorCode;

        /// <summary>
        /// Basic exception.
        /// </summary>
        /// <param name="_Message">Message of the exception</param>
        public FocasException(string _Message)
            : base(_Message)
        {
            // ErrorCode starts at a configured default; callers set the real code afterwards, as
            // SetNe9Protection does.
            this.ErrorCode = (short)ResourceReader.ReadInt32(27268);
        }

        /// <summary>
        /// Code of the error.
        /// </summary>
        public short ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        /// <summary>
        /// Location of the error.
        /// </summary>
        public string Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        
        /// <summary>
        /// More details of the error.
        /// </summary>
        public short DetailErrorCode
        {
            get { return m_DetailErrorCode; }
            set { m_DetailErrorCode = value; }
        }
    }
}
