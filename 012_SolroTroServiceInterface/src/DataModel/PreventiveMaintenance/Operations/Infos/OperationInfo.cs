/*
 * Carries one operation's state as plain properties; all but Index carry an OPCUANode attribute
 * with a name string, and Index, skipped by XML serialization, is what ToString returns.
 */
using System;
using System.Xml.Serialization;

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations.Infos
{
    [Serializable]
    public class OperationInfo
    {
        public OperationInfo()
        {
        }

        /// <summary>
        /// Not written by XmlSerializer, so it stays 0 after XML deserialization unless set
        /// afterwards.
        /// </summary>
        [XmlIgnore]
        public int Index { get; set; }
        [Attributes.OPCUANode("IsActive", null, null)]
        public bool IsActive { get; set; }
        [Attributes.OPCUANode("OperationType", null, null)]
        public int OperationType { get; set; }
        [Attributes.OPCUANode("PeriodTime", null, null)]
        public int PeriodTime { get; set; }
        [Attributes.OPCUANode("CurrentTime", null, null)]
        public int CurrentTime { get; set; }
        [Attributes.OPCUANode("Commentary", null, null)]
        public string Commentary { get; set; }
        [Attributes.OPCUANode("IsInAlarm", null, null)]
        public bool IsInAlarm { get; set; }
        [Attributes.OPCUANode("IsInProgress", null, null)]
        public bool IsInProgress { get; set; }

        /// <summary>
        /// Gives the Index alone, so two infos with equal Index print alike.
        /// </summary>
        public override string ToString()
        {
            int nIndex = this.Index;
            return nIndex.ToString();
        }
    }
}
