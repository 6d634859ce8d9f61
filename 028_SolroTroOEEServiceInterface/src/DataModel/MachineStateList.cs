using System.Collections.Generic;
using System.Runtime.Serialization;
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.ServiceInterface.DataModel
{
    /// <summary>
    /// Typed List of <see cref="SolroTro.OEE.DataModel.State.MachineStateBase"/>
    /// </summary>
    [CollectionDataContract]
    public class MachineStateList : List<MachineStateBase>
    {
        /// <summary>
        /// makes the default constructor available for serialisation
        /// </summary>
        public MachineStateList()
            : base()
        {}

        /// <summary>
        /// Constructor with initialisation collection
        /// </summary>
        /// <param name="_Collection">Initial elements</param>
        public MachineStateList(IEnumerable<MachineStateBase> _Collection)
            : base(_Collection)
        {}
    }
}
