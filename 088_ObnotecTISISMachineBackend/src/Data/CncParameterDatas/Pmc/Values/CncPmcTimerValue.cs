/*
 * Holds a PMC timer setting in raw form (Value) next to a tick count (RealValue), plus the timer
 * type, the timer number and a scaling factor. Changing Value or TimerType recomputes the ticks
 * through the overridable CalculateTick. In this class CalculateTick just returns the current
 * RealValue, so subclasses supply the real conversion. Replace copies a timer with the same T,
 * either silently from the NC or through the setters.
 */
#region

using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values
{
    /// <summary>
    /// Cnc Pmc Timer Value
    /// </summary>
    public class CncPmcTimerValue<T> : CncValueBase
    {
        #region FIELD

        protected T m_Value;

        private EnumPmcTimerType m_TimerType;
        private ushort m_Number;
        private int m_RealValue;
        private ushort m_Factor;

        #endregion

        #region CONSTRUCTOR

        public CncPmcTimerValue()
        {
            Factor = 10; //DEFAULT
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Number has no notification and no recomputation. A changed number alone leaves RealValue
        /// as it was until Value, TimerType or Replace recomputes it.
        /// </summary>
        public ushort Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        public T Value
        {
            get { return m_Value; }
            set
            {
                if (!Equals(m_Value, value))
                {
                    m_Value = value;
                    // Ticks are computed from the new value using the current TimerType and
                    // Number, so those must be set first.
                    m_RealValue = CalculateTick(value, TimerType, Number);
                    OnValueChanged(true);
                }
                OnNotifyPropertyChanged(nameof(Value));
                OnNotifyPropertyChanged(nameof(RealValue));
            }
        }

        /// <summary>
        /// Stores the value without comparing it and flags no value change; it only notifies
        /// listeners.
        /// </summary>
        public int RealValue
        {
            get { return m_RealValue; }
            set
            {
                m_RealValue = value;
                OnNotifyPropertyChanged(nameof(RealValue));
            }
        }

        public EnumPmcTimerType TimerType
        {
            get { return m_TimerType; }
            set
            {
                if (!Equals(m_TimerType, value))
                {
                    m_TimerType = value;
                    // Recomputes the ticks from the stored raw value under the new type.
                    m_RealValue = CalculateTick(m_Value, value, Number);
                    OnValueChanged(true);
                }
                OnNotifyPropertyChanged(nameof(TimerType));
                OnNotifyPropertyChanged(nameof(RealValue));
                OnNotifyPropertyChanged(nameof(Value));
            }
        }

        public ushort Factor
        {
            get { return m_Factor; }
            protected set { m_Factor = value; }
        }

        /// <summary>
        /// Reading this property also sets Factor. For example, OneSecond with Number 120 gives 100
        /// and "s/ms", while Number 99 gives 1000 and "s". The default case leaves Factor
        /// unchanged. Apart from this getter and subclass tick calculations, Factor keeps its
        /// constructor default of 10.
        /// </summary>
        public string TimerTypeString
        {
            get
            {
                switch (TimerType)
                {
                    case EnumPmcTimerType.OneSecond:
                        //DEVELOPED EXCEPT THE TIMERs 100 - 149(i.e., F18.4 - F18.7) ARE ARRANGED SO THAT THEIR INCREMENTS ARE 0.001 s.
                        if (Number <= 99)
                        {
                            Factor = 1000;
                            return "s";
                        }
                        else
                        {
                            Factor = 100;
                            return "s/ms";
                        }
                    case EnumPmcTimerType.OneMinute:
                        Factor = 100;
                        return "m/s";
                    case PmcTimerUnits.Hour:
                        Factor = 100;
                        return "h/m";
                    case PmcTimerUnits.Day:
                        Factor = 100;
                        return "d/h";
                    case PmcTimerUnits.Month:
                        Factor = 100;
                        return "mon/d";
                    case PmcTimerUnits.Year:
                        Factor = 100;
                        return "y/d";
                    default:
                        //seimplemente no es un value valido:/
                        return "sms";
                }
            }
        }

        #endregion

        #region PUBLICS

        /// <summary>
        /// Ignores its arguments and returns the current RealValue, so the setters in this class
        /// leave the tick count unchanged.
        /// </summary>
        public virtual int CalculateTick(T _Value, EnumPmcTimerType _TimerType, int _Number)
        {
            return RealValue;
        }

        /// <summary>
        /// Does nothing here; overrides round the tick count derived from the raw value.
        /// </summary>
        public virtual void UpdateTick()
        {
        }

        /// <summary>
        /// Returns the raw value unchanged here; overrides convert back by dividing by Factor.
        /// </summary>
        public virtual T GetUnsetTickValue()
        {
            return Value;
        }

        public override void Replace(CncValueBase _Value, bool _TakeFromNC = false)
        {
            var value = _Value as CncPmcTimerValue<T>;
            if (value != null)
            {
                // Taking values from the NC writes the fields directly, so OnValueChanged is not
                // raised. Only Value and TimerType are notified; RealValue and Number are not.
                if (_TakeFromNC)
                {
                    m_Value = value.Value;
                    // The ticks use the incoming type and number.
                    m_RealValue = CalculateTick(m_Value, value.TimerType, value.Number);
                    m_TimerType = value.TimerType;
                    m_Number = value.Number;
                    OnNotifyPropertyChanged(nameof(Value));
                    OnNotifyPropertyChanged(nameof(TimerType));
                }
                else
                {
                    // Number and TimerType are set before Value, and the ticks are recomputed
                    // afterwards with the final type and number.
                    Number = value.Number;
                    TimerType = value.TimerType;
                    Value = value.Value;
                    // The setters recompute ticks only when Value or TimerType actually changed.
                    // Without this line, a new Number alone would keep the old ticks.
                    RealValue = CalculateTick(Value, TimerType, Number);
                }
            }
        }

        #endregion
    }
}
