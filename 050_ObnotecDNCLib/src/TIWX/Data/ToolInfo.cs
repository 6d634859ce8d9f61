/*
 * Holds one tool's correction and tool-life data, keyed by tool and geometry number. The two
 * numbers map to XML attributes and the five sub-objects to XML elements. The constructor fills
 * every sub-object, so IsDefault and Clone can call into them directly. IsDefault ignores the two
 * numbers, and Clone makes a deep copy by cloning each sub-object.
 */
using System;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX.Data
{
    public partial class ToolInfo
      : ICloneable
    {
        public ToolInfo()
        {
            UserWear = new Direction();
            ToolLife = new ToolLife();

            LinearCorrection = new Direction();
            LinearCorrectionInfos = new LinearCorrectionInfos();

            ExternalCorrection = new Direction();
        }

        #region Properties

        [XmlAttribute]
        public int ToolNumber { get; set; }

        [XmlAttribute]
        public int GeometryNumber { get; set; }

        [XmlElement]
        public Direction UserWear { get; set; }

        [XmlElement]
        public ToolLife ToolLife { get; set; }

        [XmlElement]
        public Direction LinearCorrection { get; set; }

        [XmlElement]
        public LinearCorrectionInfos LinearCorrectionInfos { get; set; }

        [XmlElement]
        public Direction ExternalCorrection { get; set; }
        #endregion

        #region Methods

        public bool IsDefault() => UserWear.IsDefault() && LinearCorrection.IsDefault() && ToolLife.IsDefault() && ExternalCorrection.IsDefault() && LinearCorrectionInfos.IsDefault();


        public object Clone()
        {
            // MemberwiseClone carries over ToolNumber and GeometryNumber, but the five reference
            // members still point at the source's objects until the next lines replace them with
            // their own clones.
            var ReturnValue = (ToolInfo)MemberwiseClone();

            ReturnValue.UserWear = (Direction)UserWear.Clone();
            ReturnValue.ToolLife = (ToolLife)ToolLife.Clone();
            ReturnValue.LinearCorrection = (Direction)LinearCorrection.Clone();
            ReturnValue.LinearCorrectionInfos = (LinearCorrectionInfos)LinearCorrectionInfos.Clone();
            ReturnValue.ExternalCorrection = (Direction)ExternalCorrection.Clone();

            return ReturnValue;
        }

        #endregion Methods
    }
}
