using System;

namespace Obnotec.TISIS.CAM.Structures
{
    /// <summary>
    /// The licence key of a Mastercam Swiss run. The key is not in the code and none is made
    /// here: every request is refused.
    /// </summary>
    internal static class GetKey
    {
        internal static string Licencia(ref int _Clave)
        {
            throw new NotSupportedException("No Mastercam Swiss licence key is available.");
        }
    }
}
