using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Represent the corrector information used in an iso
    /// </summary>
    public partial class CorrectorValue : Obnotec.TISIS.CommandManager.TrackableBase, ICloneable
    {
        #region Private member

        /// <summary>
        /// The channel where the corrector is used
        /// </summary>
        private Int32 m_Channel;

        /// <summary>
        /// The number of the corrector used
        /// </summary>
        private Int32 m_CorrectorNumber;

        /// <summary>
        /// Is the wear for the corrector not active in the selection
        /// </summary>
        private Boolean m_WearCorrectionNotActive;

        #endregion

        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public CorrectorValue()
        {
            // Defaults are set through the properties, so they raise change notifications just
            // like later edits do.
            Channel = LibPartDataResources.DefaultChannelForCorrector;
            // The resource default is numeric, so any non-zero value means the wear correction
            // starts as not active.
            WearCorrectionNotActive = LibPartDataResources.WearCorrectionNotActiveOnCorrecorSelectionDefaultValue != 0;
        }
        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the channel where the corrector is used
        /// </summary>
        public Int32 Channel
        {
            get
            {
                return m_Channel;
            }
            set
            {
                // The old value is captured before assignment so the change record can restore it;
                // a notification is raised even when the value is unchanged.
                Int32 oldValue = m_Channel;
                m_Channel = value;
                NotifyAnyPropertyChanged(LibPartDataResources.Channel,
                    oldValue,
                    value);
            }
        }

        /// <summary>
        /// Gets or sets the number of the corrector used
        /// </summary>
        public Int32 CorrectorNumber
        {
            get
            {
                return m_CorrectorNumber;
            }
            set
            {
                // The old value is captured before assignment so the change record can restore it;
                // a notification is raised even when the value is unchanged.
                Int32 oldValue = m_CorrectorNumber;
                m_CorrectorNumber = value;
                NotifyAnyPropertyChanged(LibPartDataResources.CorrectorNumber,
                    oldValue,
                    value);
            }
        }

        /// <summary>
        /// Gets or sets whether the wear for the corrector is not active in the selection
        /// </summary>
        public Boolean WearCorrectionNotActive
        {
            get
            {
                return m_WearCorrectionNotActive;
            }
            set
            {
                // The old value is captured before assignment so the change record can restore it;
                // a notification is raised even when the value is unchanged.
                Boolean oldValue = m_WearCorrectionNotActive;
                m_WearCorrectionNotActive = value;
                NotifyAnyPropertyChanged(LibPartDataResources.WearCorrectionNotActive,
                    oldValue,
                    value);
            }
        }

        /// <summary>
        /// Gets or sets whether this corrector number was generated
        /// </summary>
        public Boolean GeneratedCorrectorNumber { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a copy of this object
        /// </summary>
        /// <returns>Cloned version of this object</returns>
        public object Clone()
        {
            // MemberwiseClone is shallow, which is enough because every field is a value type.
            CorrectorValue temp = MemberwiseClone() as CorrectorValue;

            // The copy is detached from the command manager so that edits to it are not recorded
            // against the original's undo history.
            temp.CommandManager = null;

            return temp;
        }

        #endregion

    }

}
