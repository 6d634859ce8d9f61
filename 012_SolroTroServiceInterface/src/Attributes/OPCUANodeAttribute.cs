/*
 * Marks a property for publication as an OPC UA node and records its node name, display name and
 * server-configuration name.
 */
using System;
using System.Runtime.CompilerServices;

namespace SolroTro.ServiceInterface.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class OPCUANodeAttribute : Attribute
    {
        #region Constructor

        /// <summary>
        /// When the attribute is applied to a property, [CallerMemberName] receives that property's
        /// name, e.g. "MotorTemp".
        /// </summary>
        public OPCUANodeAttribute([CallerMemberName]string _PropertyServerConfigurationName = null, string _NodeName = null, string _DisplayName = null) : base()
        {
            PropertyServerConfigurationName = _PropertyServerConfigurationName;
            NodeName = _NodeName;
            // Named arguments such as NodeName are assigned after this constructor runs, so the
            // empty-name fallback is the property name, not NodeName.
            DisplayName = !string.IsNullOrEmpty(_DisplayName) ? _DisplayName : PropertyServerConfigurationName;
            // This is true after construction unless a named argument sets it to false.
            NotInServerConfiguration = true;
        }

        #endregion

        #region Public Properties

        public string NodeName
        {
            get; set;
        }

        public string DisplayName
        {
            get; set;
        }

        public bool JSonSerialize
        {
            get; set;
        }

        public bool NotInServerConfiguration
        {
            get;set;
        }

        public string PropertyServerConfigurationName
        {
            get; set;
        }

        #endregion
    }
}
