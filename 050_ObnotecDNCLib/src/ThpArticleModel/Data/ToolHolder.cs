/*
 * An XML-mapped tool holder with a number, a comment and a list of FixationPoint elements. Clone
 * makes a deep copy of the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
    [Serializable]
    public partial class ToolHolder : ICloneable
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor. Chaining to the main constructor makes
        /// sure FixationPoints starts as an empty list, never null.
        /// </summary>
        public ToolHolder() : this(0) { }

        public ToolHolder(int _Number = 0, string _Comment = "")
        {
            Number = _Number;
            Comment = _Comment;
            FixationPoints = new List<ToolHolderFixationPoint>();
        }

        /// <summary>
        /// With DefaultValue, XmlSerializer leaves out the Number attribute when it is 0. On
        /// reading, a missing attribute keeps the value 0 set by the constructor.
        /// </summary>
        [DefaultValue(typeof(int), "0")]
        [XmlAttribute(AttributeName = "Number", Form = XmlSchemaForm.None)]
        public int Number
        {
            get;
            set;
        }

        [DefaultValue(typeof(string), "")]
        [XmlAttribute(AttributeName = "Comment", Form = XmlSchemaForm.None)]
        public string Comment
        {
            get;
            set;
        }

        [XmlElement(Form = XmlSchemaForm.None, ElementName = "FixationPoint")]
        public List<ToolHolderFixationPoint> FixationPoints
        {
            get;
            set;
        }

        /// <summary>
        /// Each fixation point is cloned one by one, so changing the copy's points leaves the
        /// original unchanged.
        /// </summary>
        public object Clone()
        {
            var x = new ToolHolder(Number, Comment);
            foreach (var point in FixationPoints)
            {
                x.FixationPoints.Add((ToolHolderFixationPoint)point.Clone());
            }

            return x;
        }
    }
}
