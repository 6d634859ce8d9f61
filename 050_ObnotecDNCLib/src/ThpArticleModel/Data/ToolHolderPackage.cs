/*
 * An XML-mapped package of tool holders for one machine. It carries machine type, subtype, unit,
 * creation date and author as attributes, plus a list of ToolHolder elements. Clone makes a deep
 * copy of every holder and keeps the original date.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
    [Serializable]
    public partial class ToolHolderPackage : ICloneable
    {
        public ToolHolderPackage() : this(EnumMachineType.UNKNOWN) { }

        public ToolHolderPackage(EnumMachineType _MachineType = EnumMachineType.UNKNOWN,
            EnumMachineSubtype _MachineSubType = EnumMachineSubtype.None,
            EnumUnit _Unit = EnumUnit.MM,
            string _Author = "")
        {
            ToolHolders = new List<ToolHolder>();
            MachineType = _MachineType;
            MachineSubType = _MachineSubType;
            Unit = _Unit;
            // This stamp is also set when XmlSerializer creates the object. A Date attribute in
            // the XML then overwrites it, while a file without the attribute gets the time it was
            // read.
            Date = DateTime.Now;
            Author = _Author;
        }

        [DefaultValue(EnumMachineType.UNKNOWN)]
        [XmlAttribute(AttributeName = "Type", Form = XmlSchemaForm.None)]
        public EnumMachineType MachineType
        {
            get;
            set;
        }

        /// <summary>
        /// The XML attribute name "subType" differs in case from the property, so files must use
        /// that exact spelling.
        /// </summary>
        [DefaultValue(EnumMachineSubtype.None)]
        [XmlAttribute(AttributeName = "subType", Form = XmlSchemaForm.None)]
        public EnumMachineSubtype MachineSubType
        {
            get;
            set;
        }

        [DefaultValue(EnumUnit.MM)]
        [XmlAttribute(AttributeName = "Unit", Form = XmlSchemaForm.None)]
        public EnumUnit Unit
        {
            get;
            set;
        }

        [DefaultValue(typeof(DateTime), "")]
        [XmlAttribute(AttributeName = "Date", Form = XmlSchemaForm.None)]
        public DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// Author has no DefaultValue, so the constructor's empty default is still written as
        /// Author="".
        /// </summary>
        [XmlAttribute(AttributeName = "Author", Form = XmlSchemaForm.None)]
        public string Author
        {
            get;
            set;
        }

        [XmlElement(Form = XmlSchemaForm.None, ElementName = "ToolHolder")]
        public List<ToolHolder> ToolHolders
        {
            get;
            set;
        }

        public object Clone()
        {
            var x = new ToolHolderPackage(MachineType, MachineSubType, Unit, Author);
            // Date is copied here because the constructor would otherwise set the copy to the
            // current time.
            x.Date = Date;
            foreach (var toolHolder in ToolHolders)
            {
                x.ToolHolders.Add((ToolHolder)toolHolder.Clone());
            }

            return x;
        }
    }
}
