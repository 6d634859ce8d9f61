/*
 * Holds the set of IMachine implementations that MEF composition fills through the ImportMany
 * property; the class itself never fills it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
namespace Obnotec.TISIS.Database.MachineDatabase {
    /// <summary>
    /// Class which contain all machines (IMachine Job)
    /// </summary>
    public class MachineContainer {
        private System.Collections.Generic.IEnumerable<IMachine> mMachines;

        public MachineContainer() {
        }

        /// <summary>
        /// Stays null until a composition container satisfies this import.
        /// </summary>
        [ImportMany(typeof(IMachine))]
        public System.Collections.Generic.IEnumerable<IMachine> Machines {
            get => this.mMachines;
            set => this.mMachines = value;
        }
    }
}
