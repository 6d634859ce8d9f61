using System;
using System.Collections.Generic;

namespace SolroTro.ServiceInterface.Attributes
{
    /// <summary>
    /// Provide conversion infos from OPCUA nodes to UMATI Nodes
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UmatiConverterAttribute : UmatiAttributeBase
    {
        #region Constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="_ConverterID">Converter parameter</param>
        /// <param name="_Parameters">Converter's parameters</param>
        public UmatiConverterAttribute(string converterID, params object[] _Parameters) : base()
        {
            // Copies the parameters into a new list in order, so a later Add on Parameters does
            // not touch the caller's array.
            ConverterID = converterID;
            Parameters = new List<object>();

            // Called with no parameters, the array is empty and the list stays empty. A null array
            // passed explicitly would throw here.
            foreach (var parameter in _Parameters)
            {
                Parameters.Add(parameter);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Converter identification parameter
        /// </summary>
        public string ConverterID
        {
            get;
            set;
        }

        /// <summary>
        /// Converter paramters
        /// </summary>
        public List<object> Parameters
        {
            get;
            set;
        }

        #endregion
    }
}
