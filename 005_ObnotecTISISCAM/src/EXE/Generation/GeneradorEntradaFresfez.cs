using System;
using Obnotec.TISIS.CAM.Bridge.Configuration;

namespace Obnotec.TISIS.CAM.EXE.Generation
{
    /// <summary>
    /// Writes the input CSV of a Mastercam Swiss run from the configuration. The layout of that
    /// file belongs to the external Mastercam bridge and is not in the code: generating throws.
    /// </summary>
    internal class GeneradorEntradaFresfez
    {
        internal void Generar(MastercamSwissConfig _Config, string _Path)
        {
            throw new NotSupportedException("The input file layout of the Mastercam Swiss bridge is not available.");
        }
    }
}
