/*
 * Kinds of background a drawing can use; Unknown is the default value.
 */
using System;

namespace ISOTracer.Data.Background
{
    [Serializable]
    public enum EnumBackgroundType
    {
        Unknown,
        Image,
        Pdf,
        Web,
        Dxf
    }
}
