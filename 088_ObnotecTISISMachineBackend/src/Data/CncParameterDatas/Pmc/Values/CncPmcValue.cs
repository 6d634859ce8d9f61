/*
 * Generic holder for a single PMC value. The setter flags a change only when the value differs but
 * always notifies listeners. Replace copies from another CncPmcValue<T>: directly when the data
 * comes from the NC, through the setter otherwise. It ignores null or any other type.
 */
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values
{
    public class CncPmcValue<T> : CncValueBase
    {
        #region FIELD

        private T m_Value;

        #endregion

        #region CONSTRUCTOR

        public CncPmcValue()
        {
        }

        #endregion

        #region PROPERTIES

        public T Value
        {
            get { return m_Value; }
            set
            {
                if (!Equals(m_Value, value))
                {
                    m_Value = value;
                    OnValueChanged(true);
                }
                OnNotifyPropertyChanged(nameof(Value));
            }
        }

        #endregion

        #region PUBLICS

        public override void Replace(CncValueBase _Value, bool _TakeFromNC = false)
        {
            var value = _Value as CncPmcValue<T>;
            if (value != null)
            {
                // The direct field write skips OnValueChanged, so values read from the NC are not
                // flagged as changes.
                if (_TakeFromNC)
                {
                    m_Value = value.Value;
                    OnNotifyPropertyChanged(nameof(Value));
                }
                else
                {
                    Value = value.Value;
                }
            }
        }

        #endregion
    }
}
