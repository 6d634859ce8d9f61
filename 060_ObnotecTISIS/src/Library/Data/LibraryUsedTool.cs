/*
 * Records a tool number and tool type for XML serialization; Clone returns a shallow memberwise
 * copy as an object.
 */
namespace Obnotec.TISIS.Library.Data
{
    using Obnotec.DNCLib;
    using System.Xml.Serialization;
    using System;

    public partial class LibraryUsedTool: ICloneable
    {
        [XmlElement]
        public int ToolNumber { get; set; }
        [XmlElement]
        public EnumToolType ToolType { get; set; }
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
