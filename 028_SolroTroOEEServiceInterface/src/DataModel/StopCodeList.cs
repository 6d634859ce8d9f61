using System.Collections.Generic;
using System.Runtime.Serialization;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.ServiceInterface.DataModel
{
    /// <summary>
    /// Typed list of <see cref="SolroTro.OEE.DataModel.StopCode.StopCodeBase"/>
    /// </summary>
    [CollectionDataContract]
    public class StopCodeList : List<StopCodeBase>
    {
        /// <summary>
        /// makes the default constructor available for serialisation
        /// </summary>
        public StopCodeList()
            : base()
        {}

        /// <summary>
        /// Constructor with initialisation list
        /// </summary>
        /// <param name="_Collection">List elements</param>
        public StopCodeList(IEnumerable<StopCodeBase> _Collection)
            : base(_Collection)
        {}
    }
}
