using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.MachineOptions;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.Model
{
    public partial class PositionGeometry
    {
        /// <summary>Angular offset of the position's zero (C axis).</summary>
        public double AngularZeroOffset { get; set; }

        /// <summary>The pilot point of the position: the X, Y and Z geometry.</summary>
        [XmlIgnore]
        public double XPilotPoint { get => XGeometry; set => XGeometry = value; }

        [XmlIgnore]
        public double YPilotPoint { get => YGeometry; set => YGeometry = value; }

        [XmlIgnore]
        public double ZPilotPoint { get => ZGeometry; set => ZGeometry = value; }
    }

    public partial class PositionDisplay
    {
        /// <summary>Left edge of the position in the machine drawing.</summary>
        public double XTopLeftCorner { get; set; }

        public int PositionNumber { get => Position; set => Position = value; }

        /// <summary>Other name of the position number, under which articles are matched to it.</summary>
        public int Index { get => Position; set => Position = value; }

        public Rectangle Rectangle { get => DrawingRectangle; set => DrawingRectangle = value; }
    }
}

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Names under which MachineBase, the catalogue and the article rules read the machine model:
    /// each stands for the declared member that holds the same value.
    /// </summary>
    internal static class ModelNames
    {
        extension(Location _Location)
        {
            public string Reference => _Location.LocationReference;

            public string Name => _Location.LocationReference;

            /// <summary>The location's rectangle: left, top, width and height in the drawing.</summary>
            public int MinXLocation => _Location.LocationDrawX;

            public int MinZLocation => _Location.LocationDrawY;

            public int MaxXLocation => _Location.WidthRectangle;

            public int MaxZLocation => _Location.HeightRectangle;
        }

        extension(ToolSystem _ToolSystem)
        {
            public int Number => _ToolSystem.Identifier;

            public int ALID => _ToolSystem.Identifier;

            public int Channel => _ToolSystem.PathNumber;

            /// <summary>The catalogue of the tool system is that of its path.</summary>
            public int CatalogId => _ToolSystem.PathNumber;

            public string PostName => _ToolSystem.Description;

            public EnumToolSystemType ToolSystemType => _ToolSystem.Type;

            public int PlaceNumber => _ToolSystem.DisplayPosition;
        }

        extension(ToolSystemDisplay _Display)
        {
            public ToolSystem ToolSystem
            {
                get => _Display.Toolsystem;
                set => _Display.Toolsystem = value;
            }

            public ObservableCollection<PositionDisplay> Positions => _Display.PositionDisplays;

            public IList<PositionDisplay> PositionsDisplay
            {
                get => _Display.PositionDisplays;
                set => _Display.PositionDisplays = new ObservableCollection<PositionDisplay>(value);
            }
        }

        extension(ToolArticle _Article)
        {
            public int PositionNumber
            {
                get => _Article.Position;
                set => _Article.Position = value;
            }

            public int Index => _Article.Position;

            public int ChannelNumber
            {
                get => _Article.PathNumber;
                set => _Article.PathNumber = value;
            }

            /// <summary>The catalogue of the article is that of its path.</summary>
            public int CatalogId => _Article.PathNumber;

            public string ToolSystemName
            {
                get => _Article.ToolSystemDescription;
                set => _Article.ToolSystemDescription = value;
            }

            /// <summary>The locations (channels of the machine drawing) the article may stand in.</summary>
            public IEnumerable<string> Channel => _Article.ReferenceLocations;
        }

        extension(PhysicalMachineDescription _Description)
        {
            public List<Position> CorrectionPositions => _Description.Positions;

            public MachineGeometryParameter PilotPoint => _Description.MachineGeometry;
        }

        extension(MachineGeometryParameter _Geometry)
        {
            public double XPosition => _Geometry.PilotPointFirstCoordinate;

            public double ZPosition => _Geometry.PilotPointSecondCoordinate;
        }

        extension(MachineVariable _Variable)
        {
            public int IDValue => _Variable.Key;
        }
    }
}
