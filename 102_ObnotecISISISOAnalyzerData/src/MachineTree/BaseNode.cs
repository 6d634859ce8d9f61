using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineTree
{
    /// <summary>
    /// Node of the machine tree; the constructor fills every member, so none is null after
    /// construction.
    /// </summary>
    public abstract class BaseNode
    {
        #region Fields, Properties

        /// <summary>
        /// Gets or sets the children
        /// </summary>
        public List<BaseNode> Children { get; set; }

        /// <summary>
        /// Gets or sets the 'Name' axis
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the 'Translation' axis
        /// </summary>
        public Vector Translation { get; set; }

        #endregion

        #region Constructor 

        /// <summary>
        /// Constructor
        /// </summary>
        protected BaseNode()
        {
            // Starts with an empty list so children can be added without a null check.
            Children = new List<BaseNode>();
            Name = string.Empty;
            Translation = new Vector();
        }

        #endregion
    }
}
