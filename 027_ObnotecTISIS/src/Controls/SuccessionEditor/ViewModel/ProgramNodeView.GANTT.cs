using System.Runtime.CompilerServices;
using System.Windows.Media;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    // Other names under which the graph builders reach the node's handles and view model.
    public partial class ProgramNodeView
    {
        /// <summary>The handles the user may drag on the node (the diagram's <see cref="DiagramNode.EnabledHandles"/>).</summary>
        public AdjustmentHandles AdjustmentHandles
        {
            get { return EnabledHandles; }
            set { EnabledHandles = value; }
        }

        /// <summary>The view model of the node's program (<see cref="ProgramViewModel"/>).</summary>
        public ProgramViewModel ViewModel
        {
            get { return ProgramViewModel; }
        }

        public ProgramViewModel ProgramView
        {
            get { return ProgramViewModel; }
        }

        /// <summary>The node itself, as the node commands reach it (<see cref="ToProgram"/> gives its program).</summary>
        public ProgramNodeView Node
        {
            get { return this; }
        }

        /// <summary>The program this node shows (<see cref="Program"/>); the inverse of Program.ToNode().</summary>
        public Program ToProgram()
        {
            return Program;
        }

        // The look the structure pass (ApplyNodeStyles) gives the node; the node template binds to these.
        private Brush m_ForegroundForStructure;
        private Brush m_BackgroundForStructure;
        private Brush m_BorderColorForStructure;
        private double m_BorderThicknessForStructure;
        private DoubleCollection m_BorderDashArrayForStructure;
        private string m_ToolTipForStructure;

        /// <summary>The program the node stands for, as the structure pass reads it (<see cref="Program"/>).</summary>
        public Program DocumentElement
        {
            get { return Program; }
        }

        public Brush ForegroundForStructure
        {
            get { return m_ForegroundForStructure; }
            set { m_ForegroundForStructure = value; OnPropertyChanged(); }
        }

        public Brush BackgroundForStructure
        {
            get { return m_BackgroundForStructure; }
            set { m_BackgroundForStructure = value; OnPropertyChanged(); }
        }

        public Brush BorderColorForStructure
        {
            get { return m_BorderColorForStructure; }
            set { m_BorderColorForStructure = value; OnPropertyChanged(); }
        }

        public double BorderThicknessForStructure
        {
            get { return m_BorderThicknessForStructure; }
            set { m_BorderThicknessForStructure = value; OnPropertyChanged(); }
        }

        public DoubleCollection BorderDashArrayForStructure
        {
            get { return m_BorderDashArrayForStructure; }
            set { m_BorderDashArrayForStructure = value; OnPropertyChanged(); }
        }

        public string ToolTipForStructure
        {
            get { return m_ToolTipForStructure; }
            set { m_ToolTipForStructure = value; OnPropertyChanged(); }
        }

        // The node last built for each program, so the commands can reach it from the program.
        private static readonly ConditionalWeakTable<Program, ProgramNodeView> s_NodesByProgram = new ConditionalWeakTable<Program, ProgramNodeView>();

        private int m_UpdateLevel;

        internal static void RegisterNode(Program _Program, ProgramNodeView _Node)
        {
            if (_Program != null)
            {
                s_NodesByProgram.AddOrUpdate(_Program, _Node);
            }
        }

        /// <summary>The node showing the program, or null when none was built for it.</summary>
        public static ProgramNodeView FromProgram(Program _Program)
        {
            ProgramNodeView lNode;
            return _Program != null && s_NodesByProgram.TryGetValue(_Program, out lNode) ? lNode : null;
        }

        /// <summary>Holds the node's redraw until the matching <see cref="EndUpdate"/>.</summary>
        public void BeginUpdate()
        {
            m_UpdateLevel++;
        }

        /// <summary>Ends an update; the last one redraws the node.</summary>
        public void EndUpdate()
        {
            if (m_UpdateLevel > 0)
            {
                m_UpdateLevel--;
            }
            if (m_UpdateLevel == 0)
            {
                InvalidateVisual();
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

    public static class ProgramNodeViewExtensions
    {
        /// <summary>The graph node showing the program (<see cref="ProgramNodeView.FromProgram"/>).</summary>
        public static ProgramNodeView ToNode(this Program _Program)
        {
            return ProgramNodeView.FromProgram(_Program);
        }
    }
}
