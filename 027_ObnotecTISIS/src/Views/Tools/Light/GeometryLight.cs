/*
 * Holds one tool geometry: a numbered entry with X, Y and Z values, a fourth value, a quadrant, a
 * radius and a free-text comment. Every setter stores the new value first and then passes the old
 * and new values to the OnPropertyChanged override below. The override forwards a change to
 * TrackableBase only when a CommandManager is attached and the value really differs. It wraps each
 * forwarded change in its own BeginGroup/EndGroup pair.
 */
#region Imports

using System.Windows.Controls;

using Obnotec.TISIS.CommandManager;

#endregion Imports

namespace Obnotec.TISIS.Views.Tools.Light
{
    public class GeometryLight : TrackableBase
    {
        #region Properties

        private int m_GeometryNumber;
        public int GeometryNumber
        {
            get
            {
                return m_GeometryNumber;
            }
            set
            {
                // The old value is captured before the field is overwritten, because the override
                // needs it to decide whether anything changed.
                int LocalOldValue = m_GeometryNumber;
                m_GeometryNumber = value;
                OnPropertyChanged("GeometryNumber", LocalOldValue, value);
            }
        }

        private double m_X;
        public double X
        {
            get
            {
                return m_X;
            }
            set
            {
                double LocalOldValue = m_X;
                m_X = value;
                OnPropertyChanged("X", LocalOldValue, value);
            }
        }
        private double m_Y;
        public double Y
        {
            get
            {
                return m_Y;
            }
            set
            {
                double LocalOldValue = m_Y;
                m_Y = value;
                OnPropertyChanged("Y", LocalOldValue, value);
            }
        }
        private double m_Z;
        public double Z
        {
            get
            {
                return m_Z;
            }
            set
            {
                double LocalOldValue = m_Z;
                m_Z = value;
                OnPropertyChanged("Z", LocalOldValue, value);
            }
        }
        private double m_FourthGeometry;
        public double FourthGeometry
        {
            get
            {
                return m_FourthGeometry;
            }
            set
            {
                double LocalOldValue = m_FourthGeometry;
                m_FourthGeometry = value;
                OnPropertyChanged("FourthGeometry", LocalOldValue, value);
            }
        }

        private int m_Quadrant;
        public int Quadrant
        {
            get
            {
                return m_Quadrant;
            }
            set
            {
                int LocalOldValue = m_Quadrant;
                m_Quadrant = value;
                OnPropertyChanged("Quadrant", LocalOldValue, value);
            }
        }
        private double m_Radius;

        public double Radius
        {
            get
            {
                return m_Radius;
            }
            set
            {
                double LocalOldValue;
                LocalOldValue = m_Radius;
                m_Radius = value;
                OnPropertyChanged("Radius", LocalOldValue, value);
            }
        }

        private string m_Comment;
        public string Comment
        {
            get
            {
                return m_Comment;
            }
            set
            {
                string LocalOldValue = m_Comment;
                m_Comment = value;
                OnPropertyChanged("Comment", LocalOldValue, value);
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Comment is assigned through its property, so this initial value also passes through the
        /// override below.
        /// </summary>
        public GeometryLight()
            : base()
        {
            // Comment starts as an empty string rather than null.
            Comment = string.Empty;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The field is already updated before this runs, so returning early never rejects a value.
        /// It only skips the base notification. With no CommandManager, nothing is forwarded at
        /// all. The static object.Equals accepts null on either side, so Comment going from null to
        /// "" compares as unequal without throwing. Boxed doubles compare by value: setting X from
        /// 1.5 to 1.5 is dropped, while 1.5 to 2.0 is forwarded.
        /// </summary>
        protected override void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            if (CommandManager != null)
            {
                if (!object.Equals(_OldValue, _NewValue))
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
