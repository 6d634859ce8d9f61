using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolroTro.OEE.ServiceInterface.DataModel
{
    /// <summary>
    /// Typed list of <see cref="SolroTro.OEE.DataModel.Indicator"/>
    /// </summary>
    [CollectionDataContract]
    public class OEEIndicatorList : List<SolroTro.OEE.DataModel.Indicator>
    {
        /// <summary>
        /// makes the default constructor available for serialisation
        /// </summary>
        public OEEIndicatorList()
            : base()
        {}

        /// <summary>
        /// Constructor with initialisation list
        /// </summary>
        /// <param name="_Collection">List elements</param>
        public OEEIndicatorList(IEnumerable<SolroTro.OEE.DataModel.Indicator> _Collection)
            : base(_Collection)
        {}
    }
}
