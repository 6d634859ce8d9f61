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

        /// <summary>The succession view's name for <see cref="ErrorMessage"/>.</summary>
        public string ErrorText
        {
            get
            {
                return ErrorMessage;
            }

            set
            {
                ErrorMessage = value;
            }
        }
        /// <summary>
        /// Key of the link the error concerns, made of <see cref="OriginProgram"/> (high half) and
        /// <see cref="DestinationProgram"/> (low half), as ProgramSuccessionLink.ID.
        /// </summary>
        public long LinkId
        {
            get
            {
                return ((long)m_OriginProgram << 32) | (uint)m_DestinationProgram;
            }

            set
            {
                m_OriginProgram = (int)(value >> 32);
                m_DestinationProgram = (int)(value & 0xFFFFFFFF);
            }
        }

        /// <summary>Severity of the errors folded into this entry.</summary>
        public Obnotec.TISIS.ProgramingError.Severity ErrorSeverity { get; set; }

        /// <summary>The text shown on the link (<see cref="ErrorMessage"/>).</summary>
        public string LocalizedErrorMessage
        {
            get
            {
                return ErrorMessage;
            }
        }
#endregion Public interface
    }
}
