// What the main program's support catalog print shows for a tool of a position:
// its article, description and the state of the physical tool (cooling, presetting, adjustment).
using System;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    public partial class Tool
    {
        private ToolPhysicalState m_PhysicalTool;

        /// <summary>The article the tool is.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public String Article { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public String Description { get; set; }

        /// <summary>The state of the physical tool.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ToolPhysicalState PhysicalTool
        {
            get { return m_PhysicalTool ?? (m_PhysicalTool = new ToolPhysicalState()); }
            set { m_PhysicalTool = value; }
        }
    }

    /// <summary>The state of a physical tool: cooling, presetting and adjustment.</summary>
    public class ToolPhysicalState
    {
        public String CoolingStatus { get; set; }

        public String PresettingStatus { get; set; }

        public String AdjustmentStatus { get; set; }
    }
}
