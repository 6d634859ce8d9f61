namespace TISIS.MachineBackend.Access.Data
{
    /// <summary>
    /// define a generic variable retrieved from CNC
    /// </summary>
    public partial class CncVariable
    {
        // ================================
        // Variable declarations
        // ================================

        /// <summary>
        /// Cnc variable name
        /// </summary>
        private string cncVariableName;

        /// <summary>
        /// Cnc access informations
        /// </summary>
        private Common.Data.CncData cncVariableData;

        /// <summary>
        /// At true, read Cnc value
        /// </summary>
        private bool valueRequest;

        // ================================
        // Constructor
        // ================================

        /// <summary>
        /// Initializes a new instance of the <see cref="CncVariable"/> class.
        /// </summary>
        public CncVariable()
        {
            // A new CncData is created so that CncVariableData is not null on a new instance,
            // although the setter still accepts null.
            this.CncVariableData = new Common.Data.CncData();
            // This is off by default, so a new variable is not marked for a CNC read until
            // ValueRequest is set.
            this.ValueRequest = false;
        }

        // ================================
        // Public Methods and Functions
        // ================================

        #region Accès

        /// <summary>
        /// Gets or sets Cnc variable name
        /// </summary>
        public string CncVariableName
        {
            get => this.cncVariableName;
            set => this.cncVariableName = value;
        }

        /// <summary>
        /// Gets or sets Cnc access informations
        /// </summary>
        public Common.Data.CncData CncVariableData
        {
            get => this.cncVariableData;

            // Assigning replaces the reference outright, so any other holder of the previous
            // CncData object keeps it.
            set => this.cncVariableData = value;
        }

        #endregion Accès

        #region Valeurs

        /// <summary>
        /// Gets or sets a value indicating whether Read CNC value
        /// </summary>
        public bool ValueRequest
        {
            get => this.valueRequest;
            set => this.valueRequest = value;
        }

        #endregion Valeurs
    }

}
