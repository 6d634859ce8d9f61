/*
 * Holds one tool's geometry values (a number, X/Y/Z, a fourth value, radius, quadrant and a
 * comment) as a trackable object whose setters all route through one OnPropertyChanged override.
 * Each setter stores the new value first and then reports the old and new value. The override
 * passes that report on to TrackableBase only when a CommandManager is attached and the value
 * actually changed, and it wraps the call in a BeginGroup/EndGroup pair.
 */
namespace Obnotec.TISIS.Views.Tools.Lite
{
    using CommandManager;

    public class GeometryLite : TrackableBase
    {
        private int _GeometryNumberField;
        private double _XField;
        private double _YField;
        private double _ZField;
        private double _RadiusField;
        private int _QuadrantField;
        private string _CommentField;
        private double fourthGeometry;

        #region Constructor

        public GeometryLite()
        {
            // Comment is set through the property rather than the field, so the change from null
            // to empty is reported like any other edit.
            Comment = string.Empty;
        }

        #endregion Constructor

        #region Properties

        public int GeometryNumber
        {
            get
            {
                return _GeometryNumberField;
            }

            set
            {
                var oldValue = _GeometryNumberField;
                _GeometryNumberField = value;
                OnPropertyChanged("GeometryNumber", oldValue, value);
            }
        }

        public double X
        {
            get
            {
                return _XField;
            }

            set
            {
                var oldValue = _XField;
                _XField = value;
                OnPropertyChanged("X", oldValue, value);
            }
        }

        public double Y
        {
            get
            {
                return _YField;
            }

            set
            {
                var oldValue = _YField;
                _YField = value;
                OnPropertyChanged("Y", oldValue, value);
            }
        }

        public double Z
        {
            get
            {
                return _ZField;
            }

            set
            {
                var oldValue = _ZField;
                _ZField = value;
                OnPropertyChanged("Z", oldValue, value);
            }
        }

        public double FourthGeometry
        {
            get
            {
                return fourthGeometry;
            }

            set
            {
                var oldValue = fourthGeometry;
                fourthGeometry = value;
                OnPropertyChanged("FourthGeometry", oldValue, value);
            }
        }

        public int Quadrant
        {
            get
            {
                return _QuadrantField;
            }

            set
            {
                var oldValue = _QuadrantField;
                _QuadrantField = value;
                OnPropertyChanged("Quadrant", oldValue, value);
            }
        }

        public double Radius
        {
            get
            {
                return _RadiusField;
            }

            set
            {
                var oldValue = _RadiusField;
                _RadiusField = value;
                OnPropertyChanged("Radius", oldValue, value);
            }
        }

        public string Comment
        {
            get
            {
                return _CommentField;
            }

            set
            {
                var oldValue = _CommentField;
                _CommentField = value;
                OnPropertyChanged("Comment", oldValue, value);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The backing field is already overwritten when this runs, so a missing CommandManager or
        /// an equal value only suppresses the report, never the assignment.
        /// </summary>
        protected override void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            if (CommandManager != null)
            {
                // Equals(object, object) compares the boxed values, so setting X from 2.5 to 2.5
                // reports nothing, while 2.5 to 3.0 does; two boxed NaN doubles also count as
                // equal.
                if (!Equals(_OldValue, _NewValue))
                {
                    // Wrapping the base call in a group lets whatever the base records for this
                    // one property change be handled as a single unit by the CommandManager.
                    CommandManager.BeginGroup();
                    base.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
                    CommandManager.EndGroup();
                }
            }
        }

        #endregion Methods
    }
}
