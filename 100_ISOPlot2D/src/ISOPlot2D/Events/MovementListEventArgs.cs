using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace ISOPlot2D.Events
{
    /// <summary>
    /// Аргументы изменения значения списка линий
    /// </summary>
    public class MovementListEventArgs
    {
        /// <summary>
        /// The sequence is stored as given, so any deferred enumeration runs each time a handler
        /// reads Movements.
        /// </summary>
        private IEnumerable<Movement> _Movements;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="_Movements">Список линий с параметрами</param>
        public MovementListEventArgs(IEnumerable<Movement> _Movements)
        {
            this._Movements = _Movements;
        }

        /// <summary>
        /// Список линий с параметрами
        /// </summary>
        public IEnumerable<Movement> Movements
        {
            get => _Movements;
            set => _Movements = value;

        }
    }
}
