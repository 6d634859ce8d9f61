using System;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.ToolTiscope.Coordinate
{
    /// <summary>
    /// Undoable measurement values of one geometry row of the lite tools view: the geometry's program
    /// number and the seven measured values copied from and back to DNCLib's Geometry.
    /// </summary>
    public class ToolGraph : TrackableBase
    {
        private int _ToolArticleProgramNumberField;
        private DateTime _DateField;
        private double _Point_XField;
        private double _Point_YField;
        private double _Retract_ZField;
        private double _LengthField;
        private double _Wear_xField;
        private double _Wear_zField;

        public int ToolArticleProgramNumber
        {
            get { return _ToolArticleProgramNumberField; }
            set { var oldValue = _ToolArticleProgramNumberField; _ToolArticleProgramNumberField = value; OnPropertyChanged("ToolArticleProgramNumber", oldValue, value); }
        }

        public DateTime Date
        {
            get { return _DateField; }
            set { var oldValue = _DateField; _DateField = value; OnPropertyChanged("Date", oldValue, value); }
        }

        public double Point_X
        {
            get { return _Point_XField; }
            set { var oldValue = _Point_XField; _Point_XField = value; OnPropertyChanged("Point_X", oldValue, value); }
        }

        public double Point_Y
        {
            get { return _Point_YField; }
            set { var oldValue = _Point_YField; _Point_YField = value; OnPropertyChanged("Point_Y", oldValue, value); }
        }

        public double Retract_Z
        {
            get { return _Retract_ZField; }
            set { var oldValue = _Retract_ZField; _Retract_ZField = value; OnPropertyChanged("Retract_Z", oldValue, value); }
        }

        public double Length
        {
            get { return _LengthField; }
            set { var oldValue = _LengthField; _LengthField = value; OnPropertyChanged("Length", oldValue, value); }
        }

        public double Wear_x
        {
            get { return _Wear_xField; }
            set { var oldValue = _Wear_xField; _Wear_xField = value; OnPropertyChanged("Wear_x", oldValue, value); }
        }

        public double Wear_z
        {
            get { return _Wear_zField; }
            set { var oldValue = _Wear_zField; _Wear_zField = value; OnPropertyChanged("Wear_z", oldValue, value); }
        }

        /// <summary>
        /// Same guard as ToolLite: no notification before tracking is set, one undo step per real change.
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
    }
}
