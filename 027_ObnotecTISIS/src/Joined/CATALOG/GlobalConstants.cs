using System;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Limits of the tool geometries and correctors the tools helper and views check (most geometries
    /// per tool, the last corrector number reserved below the tool correctors, the default corrector of
    /// the geometry compensation). Their values are packed constants not shipped with the code: reading
    /// them throws.
    /// </summary>
    internal static class GlobalConstants
    {
        internal static int ToolGeometryMaximal
        {
            get { throw new NotSupportedException("Constant ToolGeometryMaximal is not available."); }
        }

        internal static int ToolCorrectorMinimal
        {
            get { throw new NotSupportedException("Constant ToolCorrectorMinimal is not available."); }
        }

        internal static int DefaultGeometryCompensationCorrector
        {
            get { throw new NotSupportedException("Constant DefaultGeometryCompensationCorrector is not available."); }
        }
    }
}
