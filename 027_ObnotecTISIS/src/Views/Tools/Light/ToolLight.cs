/*
 * Describes one tool entry. It holds article and tool numbers, their position numbers, and a
 * GeometryLight that the constructor creates. Setters pass old and new values to the
 * OnPropertyChanged override. Like GeometryLight, the override forwards real changes to
 * TrackableBase only when a CommandManager is attached, one BeginGroup/EndGroup pair per change.
 */
#region Imports

using Obnotec.TISIS.CommandManager;

#endregion Imports

namespace Obnotec.TISIS.Views.Tools.Light
{
    public class ToolLight : TrackableBase
    {
        #region Properties

        private int m_ToolArticleNumber;
        public int ToolArticleNumber
        {
            get
            {
                return m_ToolArticleNumber;
            }
            set
            {
                int LocalOldValue = m_ToolArticleNumber;
                m_ToolArticleNumber = value;
                OnPropertyChanged("ToolArticleNumber", LocalOldValue, value);
            }
        }

        private int m_ToolNumber;
        public int ToolNumber
        {
            get
            {
                return m_ToolNumber;
            }
            set
            {
                int LocalOldValue = m_ToolNumber;
                m_ToolNumber = value;
                OnPropertyChanged("ToolNumber", LocalOldValue, value);
            }
        }

        private GeometryLight m_Geometry;
        public GeometryLight Geometry
        {
            get
            {
                return m_Geometry;
            }
            set
            {
                GeometryLight LocalOldValue = m_Geometry;
                m_Geometry = value;
                OnPropertyChanged("Geometry", LocalOldValue, value);
            }
        }

        private int m_ToolArticlePositionNumber;
        public int ToolArticlePositionNumber
        {
            get
            {
                return m_ToolArticlePositionNumber;
            }
            set
            {
                int LocalOldValue = m_ToolArticlePositionNumber;
                m_ToolArticlePositionNumber = value;
                OnPropertyChanged("ToolArticlePositionNumber", LocalOldValue, value);
            }
        }

        private int m_ToolPositionNumber;
        public int ToolPositionNumber
        {
            get
            {
                return m_ToolPositionNumber;
            }
            set
            {
                int LocalOldValue = m_ToolPositionNumber;
                m_ToolPositionNumber = value;
                OnPropertyChanged("ToolPositionNumber", LocalOldValue, value);
            }
        }

        #endregion Properties

        #region Constructor

        public ToolLight()
            : base()
        {
            // Each ToolLight gets its own GeometryLight instance, so geometries are never shared
            // between entries created here.
            Geometry = new GeometryLight();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The field is already set before this runs, so skipping the base call only suppresses the
        /// notification. The comparison uses the old value's own Equals rather than the static
        /// object.Equals. For the int properties the boxed values compare by value: ToolNumber 3 to
        /// 3 is dropped, while 3 to 4 is forwarded.
        /// </summary>
        protected override void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            if (CommandManager != null)
            {
                if (!_OldValue.Equals(_NewValue))
                {
                    CommandManager.BeginGroup();
                    base.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
                    CommandManager.EndGroup();
                }
            }
        }

        #endregion
    }
}
