using System;

namespace Obnotec.DNCLib.TIWX.Data.Enum
{
    /// <summary>
    /// Enumeración que define porque fase de la máquina pasa el ciclo de vida de una herramienta en modo continuo
    /// </summary>
    public enum EnumLinearCorrectionPhase
    {
        /// <summary>
        /// Fase de corrección lineal desactivada
        /// </summary>
        Off,

        /// <summary>
        /// Esperando que el cambio de la corrección de la herramienta se produzca
        /// </summary>
        Waiting,

        /// <summary>
        /// Rampa linear para la corrección de la herramienta
        /// </summary>
        Ramp1,

        /// <summary>
        /// 2ª Rampa para la corrección de la herramienta
        /// </summary>
        Ramp2,

        /// <summary>
        /// Valor final de la corrección de la herramienta alcanzado
        /// </summary>
        End,

        /// <summary>
        /// El valor de la corrección de la herramienta ha supera el valor máximo
        /// </summary>
        OverFlow
    }

    /// <summary>
    /// Estados del control de vida de una herramienta
    /// </summary>
    public enum EnumToolLifePhase
    {
        /// <summary>
        /// Off is 0, so a default or uninitialised value means monitoring is off. Values follow
        /// declaration order from 0 to 3, so reordering or inserting members changes any stored or
        /// compared number.
        /// </summary>
        Off,
        On,
        Warning,
        Alarm
    }
}
