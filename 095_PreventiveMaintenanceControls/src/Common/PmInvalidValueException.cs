using System;

namespace PreventiveMaintenance.Common.Exceptions
{
    /// <summary>
    /// A value that the preventive-maintenance code does not handle (e.g. an unknown enumeration
    /// member); Value holds it.
    /// </summary>
    public class PmInvalidValueException : Exception
    {
        public PmInvalidValueException()
        {
        }

        public PmInvalidValueException(string _Message, object _Value, Exception _InnerException)
            : base(_Message, _InnerException)
        {
            Value = _Value;
        }

        public object Value { get; }
    }
}
