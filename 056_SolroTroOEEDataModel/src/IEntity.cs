using System;

namespace SolroTro.OEE.DataModel
{
    /// <summary>
    /// Interface for entities
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Serves as the identity that MachineStateSummary.Add compares.
        /// </summary>
        Int32 Id { get; set; }
    }
}
