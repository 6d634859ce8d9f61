/*
 * Wraps a single typed register value, raises notifications through the base OnValueChanged when
 * it is set, and lets Replace copy the value from another wrapper of the same type.
 */
using System;
using TISIS.MachineBackend.Access.Data;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values
{
    public class CncParameterValue<T> : CncParameterValueBase
    {
        /// <summary>
        /// Valor actual del registro
        /// </summary>
        private T m_Value;

        /// <summary>
        /// Crea el nuevo valor
        /// </summary>
        public CncParameterValue()
		{
            
		}
		


        /// <summary>
        /// Valor actual
        /// </summary>
        public T Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // object.Equals copes with null on either side; "Valor" is raised only when the
                // value differs, while "Value" is raised on every set, even an equal one.
                if (!object.Equals(m_Value, value))
                {
                    m_Value = value;
                    this.OnValueChanged(this, "Valor");
                }
                this.OnValueChanged(this, "Value");
            }
        }

		

        public override void Replace(global::TISIS.MachineBackend.Access.Data.CncValueBase _Value, bool _TakeFromNC = false)
        {
            if (_Value is CncParameterValue<T>)
            {
                var _NewValue = _Value as CncParameterValue<T>;

                // With _TakeFromNC the field is written directly, skipping the equality check and
                // the "Valor" notification so only "Value" is raised; otherwise the setter
                // decides, and values of another type are ignored.
                if (_TakeFromNC)
                {
                    this.m_Value = _NewValue.Value;
                    OnValueChanged(this, "Value");
                }
                else
                {
                    this.Value = _NewValue.Value;
                }
            }
        }
    }

}
