using System;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// One tool position of a machine, as the machines declare it (number, tool system, drawing
    /// rectangle, machine coordinates of the pilot point). MachineBase and the physical machine
    /// description read the same values under their own names (PositionNumber, ToolSystemNumber,
    /// X/ZPilotPosition, ...); those names stand below and read and write the same values.
    /// </summary>
    public class Position : ICloneable
    {
        public int Number { get; set; }

        public int ToolSystemIdentifier { get; set; }

        /// <summary>
        /// The tool system the position belongs to; the tool system lists its positions in turn,
        /// so this link is not written to XML.
        /// </summary>
        [XmlIgnore]
        public ToolSystem ToolSystem { get; set; }

        public string Description { get; set; }

        public int DisplayPosition { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public double XCorner { get; set; }

        public double YCorner { get; set; }

        public double MachineCoordinateX { get; set; }

        public double MachineCoordinateY { get; set; }

        public double MachineCoordinateZ { get; set; }

        public bool ModifyGeometry { get; set; }

        public string AxisToModifyGeometry { get; set; }

        public double AngularZeroOffset { get; set; }

        #region Other names of the same values

        [XmlIgnore]
        public int PositionNumber { get => Number; set => Number = value; }

        [XmlIgnore]
        public int Index { get => Number; set => Number = value; }

        [XmlIgnore]
        public int ToolSystemNumber { get => ToolSystemIdentifier; set => ToolSystemIdentifier = value; }

        [XmlIgnore]
        public string AxisName { get => AxisToModifyGeometry; set => AxisToModifyGeometry = value; }

        [XmlIgnore]
        public double XPilotPosition { get => MachineCoordinateX; set => MachineCoordinateX = value; }

        [XmlIgnore]
        public double ZPilotPosition { get => MachineCoordinateZ; set => MachineCoordinateZ = value; }

        [XmlIgnore]
        public double X { get => MachineCoordinateX; set => MachineCoordinateX = value; }

        [XmlIgnore]
        public double Y { get => MachineCoordinateY; set => MachineCoordinateY = value; }

        [XmlIgnore]
        public double Z { get => MachineCoordinateZ; set => MachineCoordinateZ = value; }

        [XmlIgnore]
        public double XTopLeftCorner { get => XCorner; set => XCorner = value; }

        /// <summary>
        /// The drawing rectangle in whole units, as System.Drawing.Rectangle takes it.
        /// </summary>
        public int PositionDescriptionTopLeftCornerX => (int)XCorner;

        public int PositionDescriptionTopLeftCornerY => (int)YCorner;

        public int PositionDescriptionWidth => (int)Width;

        public int PositionDescriptionHeight => (int)Height;

        #endregion

        /// <summary>
        /// Copies the values; the copy keeps the same tool system until the caller links it to
        /// another one.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
