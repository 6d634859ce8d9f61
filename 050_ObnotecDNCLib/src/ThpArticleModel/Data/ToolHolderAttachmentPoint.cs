/*
 * An XML-mapped attachment point on a tool holder, with a number, two sets of X/Y/Z coordinates
 * (ToolHolderGeom and BAxisGeom) and one nested Tool element. The constructor sets only the number
 * and the ToolHolderGeom coordinates, and it creates a new Tool. The BAxisGeom values start at 0
 * and are set through their properties. Clone makes a deep copy that includes the Tool and all six
 * coordinates.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
    [Serializable]
    public partial class ToolHolderAttachmentPoint : ICloneable
    {
        /// <summary>
        /// XmlSerializer calls this parameterless constructor, so a deserialized point starts with
        /// a default Tool until the XML supplies one.
        /// </summary>
        public ToolHolderAttachmentPoint() : this(0) { }

        public ToolHolderAttachmentPoint(int _Number = 0,
            double _ToolHolderGeomX = 0,
            double _ToolHolderGeomY = 0,
            double _ToolHolderGeomZ = 0)
        {
            Number = _Number;
            ToolHolderGeomX = _ToolHolderGeomX;
            ToolHolderGeomY = _ToolHolderGeomY;
            ToolHolderGeomZ = _ToolHolderGeomZ;
            // Clone calls Tool.Clone() without a null check, so Tool must stay non-null.
            Tool = new Tool();
        }

        [DefaultValue(typeof(int), "0")]
        [XmlAttribute(AttributeName = "Number", Form = XmlSchemaForm.None)]
        public int Number
        {
            get;
            set;
        }

        /// <summary>
        /// Because of the "0.0" default, coordinates equal to 0 are not written as attributes, and
        /// missing attributes read back as 0.
        /// </summary>
        [DefaultValue(typeof(double), "0.0")]
        [XmlAttribute(AttributeName = "ToolHolderGeomX", Form = XmlSchemaForm.None)]
        public double ToolHolderGeomX
        {
            get;
            set;
        }

        [DefaultValue(typeof(double), "0.0")]
        [XmlAttribute(AttributeName = "ToolHolderGeomY", Form = XmlSchemaForm.None)]
        public double ToolHolderGeomY
        {
            get;
            set;
        }

        [DefaultValue(typeof(double), "0.0")]
        [XmlAttribute(AttributeName = "ToolHolderGeomZ", Form = XmlSchemaForm.None)]
        public double ToolHolderGeomZ
        {
            get;
            set;
        }

        [DefaultValue(typeof(double), "0.0")]
        [XmlAttribute(AttributeName = "BAxisGeomX", Form = XmlSchemaForm.None)]
        public double BAxisGeomX
        {
            get;
            set;
        }

        [DefaultValue(typeof(double), "0.0")]
        [XmlAttribute(AttributeName = "BAxisGeomY", Form = XmlSchemaForm.None)]
        public double BAxisGeomY
        {
            get;
            set;
        }

        [DefaultValue(typeof(double), "0.0")]
        [XmlAttribute(AttributeName = "BAxisGeomZ", Form = XmlSchemaForm.None)]
        public double BAxisGeomZ
        {
            get;
            set;
        }

        [XmlElement(Form = XmlSchemaForm.None, ElementName = "Tool")]
        public Tool Tool
        {
            get;
            set;
        }

        public object Clone()
        {
            // The constructor has no BAxisGeom parameters, so those three values are copied one by
            // one below.
            var x = new ToolHolderAttachmentPoint(Number, ToolHolderGeomX, ToolHolderGeomY, ToolHolderGeomZ);
            x.Tool = (Tool)Tool.Clone();
            x.BAxisGeomZ = BAxisGeomZ;
            x.BAxisGeomY = BAxisGeomY;
            x.BAxisGeomX = BAxisGeomX;
            return x;
        }
    }
}
