using System;

namespace Obnotec.TISIS.Database.Model
{
    [Serializable]
    public enum EnumPositionState
    {        
        /// <summary>
        /// FREE is zero, so a default-initialized position state reads as free.
        /// </summary>
        FREE = 0,
        USED,
        UNUSABLE,
        /// <summary>
        /// Other name of FREE: the state of a new position display (a free pocket).
        /// </summary>
        PocketFree = FREE
    };
}
