using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// MachineOptions members the physical machine description reads and writes when it checks
    /// the signature of the options.
    /// </summary>
    public partial class MachineOptions
    {
        /// <summary>The options in use: the list the signature covers.</summary>
        [XmlIgnore]
        public List<MachineOption> UsageOptions
        {
            get { return Options; }
            set { Options = value; }
        }

        /// <summary>Base64 signature of the options' XML (empty while signing).</summary>
        public string OptionsSignature { get; set; }

        public DateTime OptionsTimestamp { get; set; }

        /// <summary>Set by PhysicalMachineDescription when the signature checks out.</summary>
        public bool OptionsVerified { get; set; }

        public string ClassName { get; set; }

        public string ExternalID { get; set; }
    }

    public abstract partial class MachineOption
    {
        /// <summary>Identifies the option in a list (MachineOptions.IsOptionActivated).</summary>
        public int ID { get; set; }
    }

    /// <summary>
    /// Thrown by MachineOptions.Apply when the options have not passed the control check.
    /// </summary>
    public class MachineOptionsControlException : Exception
    {
        public MachineOptionsControlException()
        {
        }
    }

    /// <summary>
    /// The machines known to the catalogue by the machine server's type, as MachineVariables
    /// asks for them: the real machine of that type (DatabaseManager.GetRealMachineByTriType).
    /// </summary>
    internal static class ServiceMachineListDiscovery
    {
        internal static IMachine Get(EnumMachineType _MachineType)
        {
            return DatabaseManager.GetRealMachineByTriType(_MachineType);
        }
    }
}
