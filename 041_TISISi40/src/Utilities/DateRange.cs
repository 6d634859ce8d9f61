/*
 * Holds a start and an end DateTime that notify bindings whenever either is set, and compares two
 * ranges by value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TISIS.i40.Utilities
{
    public class DateRange : INotifyPropertyChanged
    {
        private DateTime m_EndDate;

        private DateTime m_StartDate;

        public DateRange( DateTime _StartDate, DateTime _EndDate )
        {
            // Fields are set directly, so construction raises no PropertyChanged; no check keeps
            // the start before the end.
            m_EndDate = _EndDate;
            m_StartDate = _StartDate;
        }

        /// <summary>
        /// Both bounds are given the kind, without converting them.
        /// </summary>
        public DateRange( DateTime _StartDate, DateTime _EndDate, DateTimeKind _Kind )
            : this( DateTime.SpecifyKind( _StartDate, _Kind ), DateTime.SpecifyKind( _EndDate, _Kind ) )
        {
        }

        public DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                m_StartDate = value;
                // Raised on every set, even when the value is unchanged; the property name comes
                // from the caller's member name.
                OnPropertyChanged();
            }
        }

        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                m_EndDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="_PropertyName">The name of the property.</param>
        protected virtual void OnPropertyChanged( [CallerMemberName] string _PropertyName = null )
        {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( _PropertyName ) );
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Null or any other type gives false; bounds are compared with DateTime.Equals, which
        /// looks at ticks only, so ranges differing only in DateTimeKind are equal.
        /// </summary>
        public override bool Equals( object obj )
        {
            if( !( obj is DateRange ) )
            {
                return false;
            }

            var other = (DateRange) obj;
            if( StartDate.Equals( other.StartDate ) )
            {
                return EndDate.Equals( other.EndDate );
            }

            return false;
        }
    }
}
