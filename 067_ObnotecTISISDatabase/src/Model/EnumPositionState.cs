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
        PocketFree = FREE,
        /// <summary>
        /// Other names under which the main program reads and sets the states (article rules, catalog
        /// import compare view): a free (empty), a used (occupied) and an unusable (deactivated) position.
        /// </summary>
        Free = FREE,
        Occupied = USED,
        NotPossible = UNUSABLE,
        Empty = FREE,
        Used = USED,
        Deactivate = UNUSABLE,
        /// <summary>
        /// Kinds of position display the article views (027 ToolSystemView, ImportCatalogToolSystemView)
        /// lay out: a position drawn in its own rectangle (Editable, other name Inactive) and one
        /// spanning the locations its article references (Special, other name Active).
        /// </summary>
        Editable,
        Special,
        Inactive = Editable,
        Active = Special,
        /// <summary>
        /// A free position for which the document tool manager found a compatible article (027
        /// DocumentToolManager.UpdateArticlePosition).
        /// </summary>
        Compatibility = 5
    };
}
