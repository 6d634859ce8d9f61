/*
 * Holds a PMC counter's current and preset values and reports changes to them. Each setter flags a
 * value change only when the new value differs, but always raises a property notification. Replace
 * copies both values from another counter value with the same T and ignores null or any other
 * type.
 */
#region

using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values
{
    /// <summary>
    /// Cnc Pmc Counter Value
    /// </summary>
    /// <typeparam name="T">Type of Counter(W/R), Preset(R), current(R)</typeparam>
    public partial class CncPmcCounterValue<T> : CncValueBase
    {
        private T m_Current;
        private T m_Preset;

        #region CONSTRUCTOR

        public CncPmcCounterValue()
        {
        }

        #endregion

        #region PROPERTIES

        public T Current
        {
            get { return m_Current; }
            set
            {
                if (!Equals(m_Current, value))
                {
                    m_Current = value;
                    OnValueChanged(true);
                }
                OnNotifyPropertyChanged(nameof(Current));
            }
        }

        public T Preset
        {
            get { return m_Preset; }
            set
            {
                if (!Equals(m_Preset, value))
                {
                    m_Preset = value;
                    OnValueChanged(true);
                }
                OnNotifyPropertyChanged(nameof(Preset));
            }
        }

        #endregion

        #region PUBLICS

        public override void Replace(CncValueBase _Value, bool _TakeFromNC = false)
        {
            var value = _Value as CncPmcCounterValue<T>;
            if (value != null)
            {
                // Values taken from the NC are written to the fields directly, so no change is
                // flagged and only notifications are raised. Otherwise the setters run and flag
                // any difference.
                if (_TakeFromNC)
                {
                    m_Current = value.Current;
                    m_Preset = value.Preset;
                    OnNotifyPropertyChanged(nameof(Current));
                    OnNotifyPropertyChanged(nameof(Preset));
                }
                else
                {
                    Current = value.Current;
                    Preset = value.Preset;
                }
            }
        }

        #endregion
    }
}
