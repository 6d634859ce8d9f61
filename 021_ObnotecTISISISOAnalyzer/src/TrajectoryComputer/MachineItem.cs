using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Machine item of a combo.
    /// </summary>
    public partial class MachineItem
    {
        #region Declaraciones

        /// <summary>
        /// Property Backer. Lector de la definición de la máquin.
        /// </summary>
        private MeldeRix.MachineDefinitionReader reader;

        /// <summary>
        /// Archivo de definición de la máquina.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Machine name.
        /// </summary>
        private string name;

        /// <summary>
        /// Property Backer.
        /// </summary>
        private MeldeRix.MachineDynamics dynamics;

        /// <summary>
        /// Property Backer.
        /// </summary>
        private MeldeRix.MachineDefinition machineDefinition;
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor.
        /// </summary>
        public MachineItem()
        {
        }
        #endregion

        #region Propiedades

        /// <summary>
        /// Lector de la definición de la máquina.
        /// </summary>
        public MeldeRix.MachineDefinitionReader Reader
        {
            // Returns the stored reader as it is; nothing here loads the definition from FileName.
            get
            {
                return reader;
            }

            // Replacing the reader leaves MachineDefinition and Dynamics untouched, so callers
            // must keep all three consistent themselves.
            set
            {
                reader = value;
            }
        }

        /// <summary>
        /// Archivo de definición de la máquina.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }

            // Changing the file does not reload the reader or definition; the stored objects may
            // then describe a different file.
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// Machine name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Dinámicas de la máquina. Restricciones en la generación de trayectorias de la máquina.
        /// </summary>
        public MeldeRix.MachineDynamics Dynamics
        {
            get
            {
                return dynamics;
            }

            // No validation is done; null is accepted and returned as it is to whoever reads the
            // trajectory constraints.
            set
            {
                dynamics = value;
            }
        }

        /// <summary>
        /// Definición de la máquina.
        /// </summary>
        public MeldeRix.MachineDefinition MachineDefinition
        {
            get
            {
                return machineDefinition;
            }

            // Stored without checking that it came from Reader or matches FileName.
            set
            {
                machineDefinition = value;
            }
        }
        #endregion

        #region override

        /// <summary>
        /// Devuelve una cadena que represneta la máquina.
        /// </summary>
        /// <returns>Cadena de caracteres.</returns>
        public override string ToString()
        {
            // Returns the machine name so a combo box shows it; this yields null until Name is
            // set, since the constructor assigns nothing.
            return Name;
        }
        #endregion
    }
}
