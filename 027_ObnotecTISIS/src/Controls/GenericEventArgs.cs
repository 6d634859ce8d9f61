/*
 * Event arguments that carry one value of any type T, set by the constructor and still replaceable
 * later through the public Value setter.
 */
using System;

namespace Obnotec.TISIS.Controls
{
    public class GenericEventArgs<T> : EventArgs
    {
        #region FIELDS

        private T _Value;

        #endregion
        #region CONSTRUCTORS

        public GenericEventArgs(T _Value)
        {
            this.Value = _Value;
        }

        #endregion

        #region PROPERTIES

        public T Value { get => _Value; set => _Value = value; }

        #endregion
    }
}
