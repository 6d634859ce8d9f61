using System;
using SolroTro.ServiceInterface.Attributes;
using SolroTro.ServiceInterface.DataModel.UMATI;

namespace SolroTro.ServiceInterface.Attributes
{
    /// <summary>
    /// AllowMultiple lets one property carry several node mappings.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true)]
    public class UmatiNodeAttribute : UmatiAttributeBase
    {
        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="_Namespace">Namespace of the node to find</param>
        /// <param name="_Id">Node Id of the node to find</param>
        public UmatiNodeAttribute(int _Namespace, int _Id, bool _IsDynamic = false)
        {
            // The identifier is built by formatting namespace and id into a string pattern read
            // from the string table, so the text format depends on that entry.
            Identifier = new NodeIdentifier(
                string.Format(Support.StringTable.ReadString(3059), _Namespace,_Id));
            // Defaults to false when omitted.
            IsDynamic = _IsDynamic;
        }

        public NodeIdentifier Identifier { get; set; }

        public bool IsDynamic { get; set; }
    }
}
