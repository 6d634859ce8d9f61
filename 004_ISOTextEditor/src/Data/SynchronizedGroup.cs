/*
 * Describes a group of synchronized codes: their type, whether they can be renumbered, whether
 * they share the same code, and whether the group ends a synchro step. Each flag is a plain field
 * behind a property with no change notification.
 */
using System.Collections.ObjectModel;
using Obnotec.TISIS.Localization;

namespace ISOTextEditor.Data
{
    public partial class SynchronizedGroup
    {
        // m_SynchronizedType
        private EnumSynchronizedCodeType m_SynchronizedType;
        // m_CanRenumber
        private bool m_CanRenumber;
        // m_SameCode
        private bool m_SameCode;
        // m_SynchronizedCodeEditors
        private ObservableCollection<SynchronizedCode> m_SynchronizedCodeEditors;
        // m_SynchroStepEnd
        private bool m_SynchroStepEnd;

        // Constructor
        public SynchronizedGroup()
        {
            // Defaults: renumbering allowed, codes not shared, Standard type, not a step end. The
            // code collection is left unset and must be assigned through SynchronizedCodes.
            m_CanRenumber = true;
            m_SameCode = false;
            m_SynchronizedType = EnumSynchronizedCodeType.Standard;
            m_SynchroStepEnd = false;
        }

        public bool CanRenumber
        {
            get { return m_CanRenumber; }
            set { m_CanRenumber = value; }
        }

        public bool SameCode
        {
            get { return m_SameCode; }
            set { m_SameCode = value; }
        }

        public bool SynchroStepEnd
        {
            get { return m_SynchroStepEnd; }
            set { m_SynchroStepEnd = value; }
        }

        public EnumSynchronizedCodeType SynchronizedType
        {
            get { return m_SynchronizedType; }
            set { m_SynchronizedType = value; }
        }

        /// <summary>
        /// Exposes the m_SynchronizedCodeEditors field under a different name.
        /// </summary>
        public ObservableCollection<SynchronizedCode> SynchronizedCodes
        {
            get { return m_SynchronizedCodeEditors; }
            set { m_SynchronizedCodeEditors = value; }
        }
    }
}
