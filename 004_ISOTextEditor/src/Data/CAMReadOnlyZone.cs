using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.CommandManager.Enum;

namespace ISOTextEditor.Data
{
    /// <summary>
    /// The ReadOnlyZone by CAM for a text document
    /// </summary>
    public class CAMReadOnlyZone : ReadOnlyZoneBase
    {
        #region constructors
        /// <summary>
        /// Initializes a new instance of CAMReadOnlyZone class
        /// </summary>
        public CAMReadOnlyZone()
        {
        }
        #endregion
    }
}
