using System;

namespace TISIS.i40.Annotations
{
    /// <summary>
    /// Specify how the collection of the SubEvents will be accessed
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>Do not access the collection of the SubEvents</summary>
        None = 0,

        /// <summary>Access the collection of the SubEvents for reading</summary>
        Read = 1,

        /// <summary>Access the collection of the SubEvents for reading or/and modifying existing content</summary>
        ModifyExistingContent = 2,

        /// <summary>Access the collection of the SubEvents for reading or/and modifying or/and adding content</summary>
        UpdatedContent = 4 | ModifyExistingContent,
    }
}
