/*
 * Holds one zone: a number, a channel, a comment and X, Y and Z geometry values. It derives from
 * TrackableBase, and each setter reports the change to the base class through
 * OnPropertyHasChanged, passing the property name with the old and new values. ZoneCatalog keeps
 * zones in a trackable collection and rescales the three geometry values when it converts units.
 */
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.ZoneCatalogObject.Data
{
    public partial class Zone : TrackableBase
    {
        #region Member

        private int m_Number;
        private string m_Comment;
        private double m_XGeometry;
        private double m_YGeometry;
        private double m_ZGeometry;
        private int m_Channel;
        #endregion Member

        #region Constructor
        /// <summary>
        /// The defaults are assigned through the public setters rather than the fields, so each one
        /// raises its own OnPropertyHasChanged call, with the field's prior default as the old
        /// value.
        /// </summary>
        public Zone()
        {
            Number = 0;
            Comment = "";
            XGeometry  = 0.0;
            YGeometry = 0.0;
            ZGeometry = 0.0;
            Channel = 0;
        }
        #endregion Constructor

        #region Properties
        public int Number
        {
            get
            {
                return m_Number;
            }

            set
            {
                // The old value has to be read before the field is overwritten, or the
                // notification would get the new value twice. Every setter in this class follows
                // the same read, store, notify order.
                int lVar = m_Number;
                m_Number = value;
                OnPropertyHasChanged(this, nameof(Number), lVar, value);
            }
        }

        public int Channel
        {
            get
            {
                return m_Channel;
            }

            set
            {
                int lVar = m_Channel;
                m_Channel = value;
                OnPropertyHasChanged(this, nameof(Channel), lVar, value);
            }
        }

        public string Comment
        {
            get
            {
                return m_Comment;
            }

            set
            {
                string lVar = m_Comment;
                m_Comment = value;
                OnPropertyHasChanged(this, nameof(Comment), lVar, value);
            }
        }

        /// <summary>
        /// ZoneCatalog.ConvertZone reads and rewrites this value together with YGeometry and
        /// ZGeometry, so a conversion raises three change notifications for each zone.
        /// </summary>
        public double XGeometry
        {
            get
            {
                return m_XGeometry;
            }

            set
            {
                double lVar = m_XGeometry;
                m_XGeometry = value;
                OnPropertyHasChanged(this, nameof(XGeometry), lVar, value);
            }
        }

        public double YGeometry
        {
            get
            {
                return m_YGeometry;
            }

            set
            {
                double lVar = m_YGeometry;
                m_YGeometry = value;
                OnPropertyHasChanged(this, nameof(YGeometry), lVar, value);
            }
        }
        public double ZGeometry
        {
            get
            {
                return m_ZGeometry;
            }

            set
            {
                double lVar = m_ZGeometry;
                m_ZGeometry = value;
                OnPropertyHasChanged(this, nameof(ZGeometry), lVar, value);
            }
        }
        #endregion Properties
    }

}
