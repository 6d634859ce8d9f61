// The succession graph positions the settings keep per part (read by the PTO
// document's RestoreProgramsPositions / RestoreLinksPositions): the optimal node, the program
// nodes and the links of each part name, serialized with the settings.
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data.SuccessionGraph;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class Settings
    {
        private GraphPositionsSettings m_GraphPositions = new GraphPositionsSettings();

        public GraphPositionsSettings GraphPositions
        {
            get { return m_GraphPositions; }
            set { m_GraphPositions = value ?? new GraphPositionsSettings(); }
        }
    }

    /// <summary>The stored graph layout of one part.</summary>
    public class PartGraphPositions
    {
        public string PartName { get; set; }

        public Node OptimalNode { get; set; }

        public List<Node> Nodes { get; set; } = new List<Node>();

        public List<Link> Links { get; set; } = new List<Link>();
    }

    /// <summary>The stored graph layouts, by part name.</summary>
    public class GraphPositionsSettings
    {
        public List<PartGraphPositions> Parts { get; set; } = new List<PartGraphPositions>();

        private PartGraphPositions Find(string _PartName)
        {
            return Parts.FirstOrDefault(p => p.PartName == _PartName);
        }

        /// <summary>The stored optimal node of the part; null when none is stored.</summary>
        public Node GetOptimalNode(string _PartName)
        {
            PartGraphPositions part = Find(_PartName);
            return part == null ? null : part.OptimalNode;
        }

        /// <summary>The stored nodes of the part (empty when none are stored).</summary>
        public List<Node> GetNodes(string _PartName)
        {
            PartGraphPositions part = Find(_PartName);
            return part == null ? new List<Node>() : part.Nodes;
        }

        /// <summary>The stored links of the part (empty when none are stored).</summary>
        public List<Link> GetLinks(string _PartName)
        {
            PartGraphPositions part = Find(_PartName);
            return part == null ? new List<Link>() : part.Links;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The document no longer follows the removal of its part's programs.</summary>
        private void UnsubscribeProgramsChanges()
        {
            if (File != null && File.Programs != null)
            {
                File.Programs.CollectionChanged -= OnProgramsCollectionChanged;
            }
        }
    }
}
