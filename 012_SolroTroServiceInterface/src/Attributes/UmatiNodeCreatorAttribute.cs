using System;
using System.Collections.Generic;

namespace SolroTro.ServiceInterface.Attributes
{
    /// <summary>
    /// Attribute to mark a node that is part of a node map description class and 
    /// needs to be created
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Property, AllowMultiple = true)]
    public class UmatiNodeCreatorAttribute : UmatiAttributeBase
    {
        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="_CreatedNodeTypeId">Name of the node that needs to be created</param>
        public UmatiNodeCreatorAttribute(string _CreatedNodeTypeId, string _NodeDisplayName, string _Parent, params string[] _Children)
        {
            // The params overload leaves GetOptional to a packed resource value rather than a
            // caller argument; pass a bool through the other constructor to set it directly.
            CreatedNodeTypeId = _CreatedNodeTypeId;
            NodeDisplayName = _NodeDisplayName;
            Parent = new DataModel.UMATI.NodeIdentifier(_Parent);
            // Any nonzero value read from the resource turns optional members on; only zero leaves
            // them off.
            GetOptional = Support.PackedResourceReader.ReadInt32(864) != 0;
            Children = new List<DataModel.UMATI.NodeIdentifier>();

            // With no child arguments the params array is empty, so Children stays an empty list,
            // never null.
            foreach (string child in _Children)
            {
                Children.Add(new DataModel.UMATI.NodeIdentifier(child));
            }
        }

        /// <summary>
        /// Object Constructor
        /// </summary>
        public UmatiNodeCreatorAttribute(string _CreatedNodeTypeId, string _NodeDisplayName, string _Parent, bool _GetOptional)
        {
            CreatedNodeTypeId = _CreatedNodeTypeId;
            NodeDisplayName = _NodeDisplayName;
            Parent = new DataModel.UMATI.NodeIdentifier(_Parent);
            // This overload takes no children, so Children starts as an empty list that callers
            // may fill later.
            Children = new List<DataModel.UMATI.NodeIdentifier>();
            GetOptional = _GetOptional;
        }

        /// <summary>
        /// The node that needs to be created
        /// </summary>
        public string CreatedNodeTypeId { get; set; }

        /// <summary>
        /// Each entry is a node identifier parsed from one child string passed to the constructor.
        /// </summary>
        public ICollection<DataModel.UMATI.NodeIdentifier> Children { get; set; }

        public DataModel.UMATI.NodeIdentifier Parent { get; set; }

        public string NodeDisplayName { get; set; }

        public bool GetOptional { get; set; }
    }
}
