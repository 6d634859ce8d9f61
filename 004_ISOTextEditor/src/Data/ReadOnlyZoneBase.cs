using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor.Data
{
    /// <summary>
    /// Region bounded by two text anchors. Status and Id changes go through the TrackableBase
    /// change notification, together with their old values.
    /// </summary>
    public abstract class ReadOnlyZoneBase : TrackableBase
    {
        // m_StartLineAnchor
        private TextAnchor m_StartLineAnchor;
        // m_EndLineAnchor
        private TextAnchor m_EndLineAnchor;
        // m_Status
        private EnumReadOnlyZoneStatus m_Status;
        // m_Id
        private int m_Id;

        /// <summary>
        /// Every new zone starts in the Init status.
        /// </summary>
        protected ReadOnlyZoneBase()
        {
            // Status
            Status = EnumReadOnlyZoneStatus.Init;
        }

        /// <summary>
        /// Returns a value indicating if the defined offsets are located in the current
        /// text zone boundaries.
        /// </summary>
        public virtual bool Contains(int _StartOffset, int _EndOffset)
        {
            // A null StartLineAnchor makes this throw. Only a start that falls before the zone is
            // checked here, so any start at or after the zone start returns true, even one past
            // the zone end.
            if (_StartOffset < StartLineAnchor.Offset)
            {
                if (_EndOffset > StartLineAnchor.Offset)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        public virtual bool Intersects(int _StartOffset, int _EndOffset)
        {
            // A zone with either anchor missing is treated as overlapping every range.
            if (StartLineAnchor == null || EndLineAnchor == null)
                return true;

            // A range that ends at or before the zone start does not overlap the zone.
            if (StartLineAnchor.Offset < _EndOffset)
                return EndLineAnchor.Offset > _StartOffset;
            else
                return false;
        }

        public virtual bool Contains(int _Offset)
        {
            // A zone with a deleted anchor is treated as containing every offset.
            if (StartLineAnchor.IsDeleted || EndLineAnchor.IsDeleted)
                return true;

            // For example, with the zone running from offset 10 to offset 20, an offset of 20
            // returns true, 21 returns false, and 5 returns false.
            if (_Offset >= StartLineAnchor.Offset)
            {
                // Special if == will return true
                return _Offset > EndLineAnchor.Offset ? false : true;
            }
            else
                return false;
        }

        public TextAnchor StartLineAnchor
        {
            get { return m_StartLineAnchor; }
            set
            {
                m_StartLineAnchor = value;
                if (m_StartLineAnchor != null)
                {
                    // BeforeInsertion keeps the start anchor in front of text typed exactly at the
                    // zone start, so that text falls inside the zone.
                    m_StartLineAnchor.MovementType = AnchorMovementType.BeforeInsertion;
                }
            }
        }

        public TextAnchor EndLineAnchor
        {
            get { return m_EndLineAnchor; }
            set
            {
                m_EndLineAnchor = value;
                if (m_EndLineAnchor != null)
                    m_EndLineAnchor.MovementType = AnchorMovementType.AfterInsertion;
            }
        }

        public EnumReadOnlyZoneStatus Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                var OldValue = m_Status;
                m_Status = value;
                OnPropertyChanged(this, "Status", OldValue, value);
            }
        }

        public int Id
        {
            get { return m_Id; }
            set
            {
                var OldValue = m_Id;
                m_Id = value;
                OnPropertyChanged(this, "Id", OldValue, value);
            }
        }
    }
}
