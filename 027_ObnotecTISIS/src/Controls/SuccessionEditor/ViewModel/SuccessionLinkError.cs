namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    #region USING

    #endregion

    /// <summary>
    /// Identifies a link by its two end programs as integers, not by diagram objects, so it can be
    /// matched against links once a diagram exists.
    /// </summary>
    public class SuccessionLinkError
    {
        #region Members

        private int m_OriginProgram;

        private int m_DestinationProgram;

        private string m_ErrorMessage;

        #endregion Members

#region Public interface

        public SuccessionLinkError()
        {
        }

        /// <summary>
        /// Both ends default to 0 until set, so a new instance's ends carry no meaning until
        /// assigned.
        /// </summary>
        public int OriginProgram
        {
            get
            {
                return m_OriginProgram;
            }

            set
            {
                m_OriginProgram = value;
            }
        }

        public int DestinationProgram
        {
            get
            {
                return m_DestinationProgram;
            }

            set
            {
                m_DestinationProgram = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }

            set
            {
                m_ErrorMessage = value;
            }
        }
#endregion Public interface
    }
}
