using System;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Identification display type.
    /// </summary>
    public enum EnumIdentifierDisplayType
    {
        /// <summary>
        /// Default
        /// </summary>
        [EnumLocalizedDescription("IdentifierDisplayType_Default")]
        Default,
        /// <summary>
        /// Single TSPoint
        /// </summary>
        [EnumLocalizedDescription("IdentifierDisplayType_Tspkm")]
        Tspkm,
        /// <summary>
        /// Not found
        /// </summary>
        [EnumLocalizedDescription("IdentifierDisplayType_NotFound")]
        NotFound,
        /// <summary>
        /// New (an identifier created in the tools view, whose support file is not saved yet)
        /// </summary>
        New = 3
    }

    /// <summary>
    /// TS point source types.
    /// </summary>
    public enum EnumTspkType
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Each value is set explicitly, so reordering the members does not change the number
        /// behind a source. A field that is never assigned reads as 0, which is Undefined.
        /// </summary>
        Obnotec = 1,
        Local = 2,
        /// <summary>
        /// These members have no localized description attribute, unlike the identifier display
        /// types.
        /// </summary>
        Customer = 3,
        // The sources the support management and add-package views register packages under: an
        // installed support package and an added tool catalogue (OTC) package.
        Support = 4,
        OTC = 5
    }
}
