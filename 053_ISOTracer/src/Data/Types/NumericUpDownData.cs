/*
 * A value with bounds and a step for an up-down control, stored as a struct that raises
 * PropertyChanged when Value changes. The Value setter ignores anything outside the range from
 * Minimum to Maximum, so the bounds must be set before the value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ISOTracer.Data.Types
{
    [DataContract(Name = "NumericUpDownData")]
    public struct NumericUpDownData : INotifyPropertyChanged
    {
        #region Members
        private double m_Value;

        #endregion

        #region Properties

        [DataMember]
        public double Value
        {
            get => m_Value;
            set
            {
                // Out-of-range values and NaN are dropped silently. A default instance has both
                // bounds at 0 and accepts only 0.
                if (Minimum <= value && value <= Maximum)
                {
                    m_Value = value;
                    OnPropertyChanged();
                }
            }
        }
        [DataMember]
        public double Minimum { get; set; }
        [DataMember]
        public double Maximum { get; set; }
        [DataMember]
        public double Interval { get; set; }

        #endregion

        #region Constructors

        public NumericUpDownData(double _Value, double _Minimum = Double.MinValue, double _Maximum = Double.MaxValue, double _Interval = 1)
        {
            // Zeroes every field so that the property setters can be called inside the struct
            // constructor; a _Value outside the range then leaves Value at 0.
            this = default(NumericUpDownData);
            Minimum = _Minimum;
            Maximum = _Maximum;
            Interval = _Interval;
            Value = _Value;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
