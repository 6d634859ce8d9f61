using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace ISOPlot2D.Events
{
    /// <summary>
    /// Аргументы изменения значения линии
    /// </summary>
    public class MovementEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the movement passed to the constructor; the setter lets a handler replace it.
        /// </summary>
        private Movement _Movement;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="_Movement">Объект линии с параметрами</param>
        public MovementEventArgs(Movement _Movement)
        {
            this._Movement = _Movement;
        }

        /// <summary>
        /// Объект линии с параметрами
        /// </summary>
        public Movement Movement
        {
            get => _Movement;
            set => _Movement = value;

        }
    }
}
