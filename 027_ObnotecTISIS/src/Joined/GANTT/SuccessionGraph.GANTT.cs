// The succession graph's restyle of a node whose program stands alone, the graph's
// refresh after a program is restored, the document's update of its succession links and of the
// programs no link reaches, and the graph's program test of its delegate cache.
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class ProgramNodeView
    {
        /// <summary>
        /// Restyles the node when its program starts or stops standing alone: a program that stands
        /// alone takes no succession link to it; the node is drawn again.
        /// </summary>
        private void UpdateStyleBehaviors(bool _IsStandalone)
        {
            AllowIncomingLinks = !_IsStandalone;
            InvalidateVisual();
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>After a program was restored, the PTO document analyzes its code again, so its simulation shows the restored program.</summary>
        private void UpdatePTOSimulation()
        {
            (Document as Obnotec.TISIS.Document.PTODocument)?.RequestAnalyseISOCode();
        }

        /// <summary>After the graph was built anew: the nodes get their styles, the links are routed and the graph arranged.</summary>
        private void PostprocessGraph()
        {
            ApplyNodeStyles();
            diagram.RouteAllLinks();
            ArrangeGraph();
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The succession links of programs the part no longer has are removed.</summary>
        public void UpdateAllSuccessionLinks()
        {
            PartFile part = PartFile;
            if (part == null || part.Succession == null || part.Succession.Links == null)
                return;
            List<int> numbers = part.Programs.Select(_Program => _Program.Number).ToList();
            foreach (ProgramSuccessionLink link in part.Succession.Links.ToList())
            {
                if (!numbers.Contains(link.SourceProgram) || !numbers.Contains(link.TargetProgram))
                    part.Succession.RemoveLink(link);
            }
        }

        /// <summary>
        /// Every program other than the main program that no succession link leaves or reaches is
        /// marked as standing alone (unused by the succession); the others are not.
        /// </summary>
        public void UpdateUnused()
        {
            PartFile part = PartFile;
            if (part == null)
                return;
            List<ProgramSuccessionLink> links = part.Succession?.Links?.ToList() ?? new List<ProgramSuccessionLink>();
            foreach (Program program in part.Programs)
            {
                program.IsStandalone = !program.IsMainProgram && !links.Any(_Link => _Link.SourceProgram == program.Number || _Link.TargetProgram == program.Number);
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    internal static class ChannelResultDecoders
    {
        extension(Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerChannelResult _Result)
        {
            /// <summary>The decoders the channel's analysis ran on: the analysis keeps no such list.</summary>
            public IList<object> Decoders
            {
                get { throw new System.NotSupportedException("The decoders of a channel's analysis are not kept by the analyzer."); }
            }
        }
    }
}

namespace Singletons
{
    /// <summary>The graph's program test: the program is shown by a node of the graph (<see cref="ProgramNodeView.FromProgram"/>).</summary>
    internal static partial class SingletonHolder03818
    {
        internal static bool Instance(Program _Program) { return ProgramNodeView.FromProgram(_Program) != null; }
    }
}
