// Members of the part data model (050) that ToolsManagerIso reads under other names: each forwards
// to the member of the model that holds the value.
using Obnotec.DNCLib;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.DNCLib.TIWX.Data.Enum;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.MachineBackend.ToolsManagementIso;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public static class PartDataNames
    {
        extension(ToolCatalog _Catalog)
        {
            public ObservableTrackableCollection<ToolArticle> Catalog_Articles => _Catalog.ToolArticles;
        }

        extension(ToolArticle _Article)
        {
            public ObservableTrackableCollection<Tool> Article_Tools => _Article.Tools;

            /// <summary>One-based channel (path) of the article.</summary>
            public int Channel => _Article.PathNumber;

            /// <summary>The position the article is mounted on.</summary>
            public int ID => _Article.Position;

            /// <summary>Offset of the holder: the reference geometry of the article.</summary>
            public DefaultGeometry HolderOffset => _Article.ReferenceGeometry;
        }

        extension(Tool _Tool)
        {
            /// <summary>Only tools that can be activated are followed.</summary>
            public bool IsEditable => _Tool.IsActivable;

            /// <summary>The tool's own data: its default geometry.</summary>
            public DefaultGeometry ToolData => _Tool.ToolGeometry;

            /// <summary>Offset of the tool: its default geometry.</summary>
            public DefaultGeometry Offset => _Tool.ToolGeometry;

            /// <summary>The article that carries the tool.</summary>
            public ToolArticle Cutter => _Tool.Article;
        }

        extension(DefaultGeometry _Geometry)
        {
            public double X => _Geometry.XGeometry;
            public double Y => _Geometry.YGeometry;
            public double Z => _Geometry.ZGeometry;
        }

        extension(Geometry _Geometry)
        {
            public int Number => _Geometry.GeometryNumber;
            public ToolLife Life => _Geometry.ToolLife;

            /// <summary>The three correction directions of a geometry and their sum's parts.</summary>
            public Direction GeometryValues => _Geometry.LinearCorrection;
            public Direction WearValues => _Geometry.UserWear;
            public Direction CenterValues => _Geometry.ExternalCorrection;
            public Direction DirectionA => _Geometry.LinearCorrection;
            public Direction Cutter => _Geometry.UserWear;
            public Direction DirectionFront => _Geometry.ExternalCorrection;
            public Direction OffsetX0 => _Geometry.LinearCorrection;
            public Direction OffsetX1 => _Geometry.UserWear;
            public Direction OffsetX2 => _Geometry.ExternalCorrection;

            public Direction MaximumValues => _Geometry.MaxWearLimit;
            public Direction MinimumValues => _Geometry.MinWearLimit;

            public double ShiftX => _Geometry.X;
            public double ShiftY => _Geometry.Y;
            public double ShiftZ => _Geometry.Z;

            public ObservableTrackableCollection<CorrectorValue> GetGeometry() => _Geometry.CorrectorValues;
        }

        extension(Direction _Direction)
        {
            /// <summary>The geometry the direction belongs to.</summary>
            public Geometry Value => _Direction.Geometry;

            /// <summary>Components 1 to 6 are the X, Y, Z, E, R and T values.</summary>
            public double Component1 => _Direction.X;
            public double Component2 => _Direction.Y;
            public double Component3 => _Direction.Z;
            public double Component4 => _Direction.E;
            public double Component5 => _Direction.R;
            public double Component6 => _Direction.T;

            /// <summary>Limits along the line (Z), the radius (X) and the height (Y) axes.</summary>
            public double Delta1 { get => _Direction.Z; set => _Direction.Z = value; }
            public double Delta2 { get => _Direction.X; set => _Direction.X = value; }
            public double Delta3 { get => _Direction.Y; set => _Direction.Y = value; }

            /// <summary>The rotary axes A, B and C in the E, R and T values.</summary>
            public double A { get => _Direction.E; set => _Direction.E = value; }
            public double B { get => _Direction.R; set => _Direction.R = value; }
            public double C { get => _Direction.T; set => _Direction.T = value; }
        }

        extension(ToolLife _Life)
        {
            public int CurrentValue { get => _Life.PartCounter; set => _Life.PartCounter = value; }
            public int MaxValue { get => _Life.PartNumberBeforeAlarm; set => _Life.PartNumberBeforeAlarm = value; }
            public int WarningPercent { get => _Life.PartNumberForWarning; set => _Life.PartNumberForWarning = value; }
            public EnumToolLifePhase LifePhase { get => _Life.CurrentToolLifePhase; set => _Life.CurrentToolLifePhase = value; }
        }

        extension(CorrectorValue _Corrector)
        {
            public int Number => _Corrector.CorrectorNumber;
            public int CeValIndex => _Corrector.CorrectorNumber;
            public int BValue => _Corrector.CorrectorNumber;
            public int ChannelIndex => _Corrector.Channel;
            public int AValue => _Corrector.Channel;
        }

        extension(Position _Position)
        {
            public double XPos { get => _Position.X; set => _Position.X = value; }
        }

        extension(ToolActionEventArgs _Args)
        {
            public EnumEventToolAction EventAction { get => _Args.Action; set => _Args.Action = value; }
        }

        extension(Obnotec.TISIS.Database.IMachine _Machine)
        {
            /// <summary>Name of the machine: its machine type.</summary>
            public string Name => _Machine.DncLibMachineType.ToString();
        }
    }
}
