using System;

namespace ISOPlot2D.Events
{
    /// <summary>
    /// Аргументы для изменения времени на графике
    /// </summary>
    public class TimeEventArgs : EventArgs
    {
        /// <summary>
        /// Plot time carried by the event; handlers may overwrite it through the setter.
        /// </summary>
        private double _Time;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="_Time">Время графика</param>
        public TimeEventArgs(double _Time)
        {
            this._Time = _Time;
        }

        /// <summary>
        /// Объект хранимого значения
        /// </summary>
        public double Time
        {
            get => _Time;
            set => _Time = value;
        }
    }
}
