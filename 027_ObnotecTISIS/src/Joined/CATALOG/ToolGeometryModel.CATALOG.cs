using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The custom shapes a tool may be given in the tools view (ToolGeometryTemplate): a borer
    /// assembly (boring head) shows its geometry with the default-geometry correction and an
    /// information button.
    /// </summary>
    public enum EnumCustomToolShape
    {
        None,
        BorerAssembly
    }

    /// <summary>The shape of a tool (Tool.ToolShape): its custom shape.</summary>
    public class ToolShape
    {
        public ToolShape(EnumCustomToolShape _CustomToolShape)
        {
            CustomToolShape = _CustomToolShape;
        }

        public EnumCustomToolShape CustomToolShape { get; private set; }
    }

    /// <summary>
    /// The head a tool is mounted on (Tool.Head): turns a stored geometry value into the value
    /// shown for the tool and back, by the tool's inverted axes (InversePositionAxisX/Y/Z).
    /// </summary>
    public class ToolHead
    {
        private readonly Tool m_Tool;

        public ToolHead(Tool _Tool)
        {
            m_Tool = _Tool;
        }

        private bool IsInverted(string _Axis)
        {
            switch (_Axis)
            {
                case "X": return m_Tool.InversePositionAxisX;
                case "Y": return m_Tool.InversePositionAxisY;
                case "Z": return m_Tool.InversePositionAxisZ;
                default: return false;
            }
        }

        /// <summary>The value shown for the axis: the stored one, negated on an inverted axis.</summary>
        public double GetOutputPositionValue(ProgramDocumentBase _Document, double _Value, string _Axis, int _Offset)
        {
            return (IsInverted(_Axis) ? -_Value : _Value) + _Offset;
        }

        /// <summary>The inverse of <see cref="GetOutputPositionValue"/>: the value to store for a shown one.</summary>
        public double GetInvertedPositionValue(ProgramDocumentBase _Document, double _Value, string _Axis, int _Offset)
        {
            double l_Value = _Value - _Offset;
            return IsInverted(_Axis) ? -l_Value : l_Value;
        }
    }

    /// <summary>The tools menu settings (Configuration.MenuTools): the article geometry display.</summary>
    public class ToolsMenuConfiguration
    {
        public ToolsMenuConfiguration(ToolsSettings _Tools)
        {
            ArticleGeometry = new ArticleGeometryConfiguration(_Tools);
        }

        public ArticleGeometryConfiguration ArticleGeometry { get; private set; }
    }

    /// <summary>The article geometry display mode: the edition tools settings' ModeDisplayGeometries.</summary>
    public class ArticleGeometryConfiguration
    {
        private readonly ToolsSettings m_Tools;

        public ArticleGeometryConfiguration(ToolsSettings _Tools)
        {
            m_Tools = _Tools;
        }

        public EnumModeDisplayGeometry ModeDisplayGeometry
        {
            get { return m_Tools != null ? m_Tools.ModeDisplayGeometries : EnumModeDisplayGeometry.Simple; }
        }
    }

    /// <summary>The state of a default geometry's rectangular coordinate axes (Y_RectangularCs_AxisX ...).</summary>
    internal sealed class RectangularAxesState
    {
        public bool AxisX;
        public bool AxisY;
        public bool AxisZ;
    }

    /// <summary>Per-object values the tools view keeps on the part model beside the stored ones.</summary>
    internal sealed class GeometryViewState
    {
        public bool AxisX;
        public double MaxOffsetX;
        public double MaxOffsetY;
    }

    internal static class ToolGeometryModelCatalog
    {
        private static readonly ConditionalWeakTable<Geometry, GeometryViewState> s_GeometryStates = new ConditionalWeakTable<Geometry, GeometryViewState>();
        private static readonly ConditionalWeakTable<DefaultGeometry, RectangularAxesState> s_AxesStates = new ConditionalWeakTable<DefaultGeometry, RectangularAxesState>();
        private static readonly ConditionalWeakTable<ProgramDocumentBase, DefaultGeometry> s_ActiveYValues = new ConditionalWeakTable<ProgramDocumentBase, DefaultGeometry>();

        extension(Tool _Tool)
        {
            /// <summary>An internal turning tool is a borer assembly (boring head); other tools have no custom shape.</summary>
            public ToolShape ToolShape => new ToolShape(_Tool.ToolType == Obnotec.DNCLib.EnumToolType.TurnInt ? EnumCustomToolShape.BorerAssembly : EnumCustomToolShape.None);

            public ToolHead Head => new ToolHead(_Tool);
        }

        extension(Geometry _Geometry)
        {
            /// <summary>The geometry is given on the X axis of the head (its values pass the head transform).</summary>
            public bool AxisX
            {
                get => s_GeometryStates.GetOrCreateValue(_Geometry).AxisX;
                set => s_GeometryStates.GetOrCreateValue(_Geometry).AxisX = value;
            }

            public double MaxOffsetX
            {
                get => s_GeometryStates.GetOrCreateValue(_Geometry).MaxOffsetX;
                set => s_GeometryStates.GetOrCreateValue(_Geometry).MaxOffsetX = value;
            }

            public double MaxOffsetY
            {
                get => s_GeometryStates.GetOrCreateValue(_Geometry).MaxOffsetY;
                set => s_GeometryStates.GetOrCreateValue(_Geometry).MaxOffsetY = value;
            }

            /// <summary>The geometry's additional information (<see cref="Geometry.MoreInformation"/>).</summary>
            public string Information
            {
                get => _Geometry.MoreInformation;
                set => _Geometry.MoreInformation = value;
            }
        }

        extension(DefaultGeometry _Default)
        {
            public bool Y_RectangularCs_AxisX
            {
                get => s_AxesStates.GetOrCreateValue(_Default).AxisX;
                set => s_AxesStates.GetOrCreateValue(_Default).AxisX = value;
            }

            public bool Y_RectangularCs_AxisY
            {
                get => s_AxesStates.GetOrCreateValue(_Default).AxisY;
                set => s_AxesStates.GetOrCreateValue(_Default).AxisY = value;
            }

            public bool Y_RectangularCs_AxisZ
            {
                get => s_AxesStates.GetOrCreateValue(_Default).AxisZ;
                set => s_AxesStates.GetOrCreateValue(_Default).AxisZ = value;
            }
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The active default geometry of the document's Y axis (one per document).</summary>
            public DefaultGeometry Active_Y_Value => s_ActiveYValues.GetValue(_Document, _Key => new DefaultGeometry());
        }

        extension(AutomaticSaveConfiguration _Configuration)
        {
            /// <summary>The tools menu settings: the edition tools settings of the running program.</summary>
            public ToolsMenuConfiguration MenuTools
            {
                get
                {
                    MainViewModel l_Main = MainViewModel.Instance;
                    ToolsSettings l_Tools = l_Main != null && l_Main.Settings != null && l_Main.Settings.Edition != null ? l_Main.Settings.Edition.Tools : null;
                    return new ToolsMenuConfiguration(l_Tools);
                }
            }
        }
    }
}
