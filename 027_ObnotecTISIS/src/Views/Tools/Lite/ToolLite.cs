/*
 * Describes one tool by article, tool and position numbers plus a GeometryLite, and tracks changes
 * the same way GeometryLite does. Each setter stores the value and then reports it, and the
 * override passes the report on only when a CommandManager is attached and the value differs.
 */
namespace Obnotec.TISIS.Views.Tools.Lite
{
    using CommandManager;

    public partial class ToolLite : TrackableBase
    {
        #region Fields

        private int _ToolArticleNumberField;
        private int _ToolNumberField;
        private GeometryLite _GeometryField;
        private int _ToolArticlePositionNumberField;
        private int _ToolPositionNumberField;

        #endregion Fields

        public ToolLite()
        {
            // Every tool starts with its own geometry; edits to that geometry's fields are
            // reported by the GeometryLite itself, not by this object.
            Geometry = new GeometryLite();
        }

        #region Properties

        public int ToolArticleNumber
        {
            get
            {
                return _ToolArticleNumberField;
            }

            set
            {
                var oldValue = _ToolArticleNumberField;
                _ToolArticleNumberField = value;
                OnPropertyChanged("ToolArticleNumber", oldValue, value);
            }
        }

        public int ToolNumber
        {
            get
            {
                return _ToolNumberField;
            }

            set
            {
                var oldValue = _ToolNumberField;
                _ToolNumberField = value;
                OnPropertyChanged("ToolNumber", oldValue, value);
            }
        }

        public GeometryLite Geometry
        {
            get
            {
                return _GeometryField;
            }

            // Replacing the geometry compares references in the override, since GeometryLite
            // declares no Equals override; assigning the same instance again reports nothing.
            set
            {
                var oldValue = _GeometryField;
                _GeometryField = value;
                OnPropertyChanged("Geometry", oldValue, value);
            }
        }

        public int ToolArticlePositionNumber
        {
            get
            {
                return _ToolArticlePositionNumberField;
            }

            set
            {
                var oldValue = _ToolArticlePositionNumberField;
                _ToolArticlePositionNumberField = value;
                OnPropertyChanged("ToolArticlePositionNumber", oldValue, value);
            }
        }

        public int ToolPositionNumber
        {
            get
            {
                return _ToolPositionNumberField;
            }

            set
            {
                var oldValue = _ToolPositionNumberField;
                _ToolPositionNumberField = value;
                OnPropertyChanged("ToolPositionNumber", oldValue, value);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Values arrive boxed, so Equals compares the ints by value: ToolNumber 5 to 5 stays
        /// silent, while 5 to 7 is reported. Without a CommandManager the field still changes but
        /// no report is raised.
        /// </summary>
        protected override void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            if (CommandManager != null)
            {
                if (!Equals(_OldValue, _NewValue))
                {
                    CommandManager.BeginGroup();
                    base.OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
                    CommandManager.EndGroup();
                }
            }
        }

        #endregion Methods
    }
}
