/*
 * Holds descriptive metadata for a part, such as drawing, material, machine, unit, template and
 * work-order details, as XML-serializable properties on a TrackableBase subclass. Every setter
 * follows one pattern: it saves the current field value, stores the new one, then passes the
 * matching Properties_PartInfos key with the old and new values to UpdateProperty. No setter
 * compares the two values first, so UpdateProperty is called even when a property is assigned the
 * value it already holds. ConnectivityPart is the one property marked XmlIgnore, so XmlSerializer
 * neither writes it nor reads it back.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Informations on the part
    /// </summary>    
    public partial class PartInfos : TrackableBase
    {
        /// <summary>
        /// Setters write these fields and then report the change, so assigning a field directly
        /// skips that report.
        /// </summary>
        private string m_Author;
        private string m_Date;
        private string m_Drawing;
        private string m_Material;
        private double m_Diameter;
        private string m_Customer;
        private string m_Other;
        private EnumMachineType m_MachineType;
        private EnumUnit m_Unit;
        private long m_ConnectivityPart; // Id of the part concerned
        private EnumLanguage m_Language;
        private string m_TemplateName;
        private EnumMachineSubtype m_MachineSubtype;
        private string m_WorkOrderId;
        private int m_WorkOrderPartsToProduce;
        private string m_TemplateID;
        private int m_Version;
        private int m_TemplatePosition;
        private MaterialEnum m_MaterialChoice;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public PartInfos()
        {
            // Defaults go through the properties rather than the fields, so each assignment also
            // reaches UpdateProperty with the field's prior default as the old value; for example,
            // Author passes null as old and "" as new.
            this.MachineType = EnumMachineType.UNKNOWN;
            this.Unit = EnumUnit.NONE;
            this.Author = "";
            this.Date = "";
            this.Drawing = "";
            this.Material = "";
            this.Diameter = 0;
            this.Customer = "";
            this.Other = "";
            this.WorkOrderId = "";
            this.WorkOrderPartsToProduce = 0;
            // TemplateName, TemplateID, Language, MachineSubtype, Version, TemplatePosition and
            // ConnectivityPart are not set here, so they keep their type's default (null for the
            // strings, 0 for the numbers) until assigned or read from XML.
            this.MaterialChoice = MaterialEnum.None;
        }

        /// <summary>
        /// Author attribute
        /// </summary>
        [XmlElement]
        public string Author
        {
            get { return m_Author; }
            set
            {
                // The old value is read before the field is overwritten so UpdateProperty receives
                // both; changing Author from "" to "abc" passes "" and "abc".
                string oldValue = m_Author;
                m_Author = value;
                UpdateProperty(Properties_PartInfos.Author, oldValue, value);
            }
        }


        /// <summary>
        /// Date attribute
        /// </summary>
        [XmlElement]
        public string Date
        {
            get { return m_Date; }
            set
            {
                string oldValue = m_Date;
                m_Date = value;
                UpdateProperty(Properties_PartInfos.Date, oldValue, value);
            }
        }

        /// <summary>
        /// Drawing attribute
        /// </summary>
        [XmlElement]
        public string Drawing
        {
            get { return m_Drawing; }
            set
            {
                string oldValue = m_Drawing;
                m_Drawing = value;
                UpdateProperty(Properties_PartInfos.Drawing, oldValue, value);
            }
        }

        /// <summary>
        /// Material attribute
        /// </summary>
        [XmlElement]
        public MaterialEnum MaterialChoice
        {
            // The material enum is kept in its own field beside the free-text Material string, and
            // setting one does not change the other.
            get { return m_MaterialChoice; }
            set
            {
                MaterialEnum oldValue = m_MaterialChoice;
                m_MaterialChoice = value;
                UpdateProperty(Properties_PartInfos.MaterialChoice, oldValue, value);
            }
        }


        /// <summary>
        /// Material attribute
        /// </summary>
        [XmlElement]
        public string Material
        {
            get { return m_Material; }
            set
            {
                string oldValue = m_Material;
                m_Material = value;
                UpdateProperty(Properties_PartInfos.Material, oldValue, value);
            }
        }

        /// <summary>
        /// Diameter attribute
        /// </summary>
        [XmlElement]
        public double Diameter
        {
            get { return m_Diameter; }
            set
            {
                // No range check is made, so zero or negative diameters are stored and reported
                // exactly as given.
                double oldValue = m_Diameter;
                m_Diameter = value;
                UpdateProperty(Properties_PartInfos.Diameter, oldValue, value);
            }
        }

        /// <summary>
        /// Customer attribute
        /// </summary>
        [XmlElement]
        public string Customer
        {
            get { return m_Customer; }
            set
            {
                string oldValue = m_Customer;
                m_Customer = value;
                UpdateProperty(Properties_PartInfos.Customer, oldValue, value);
            }
        }

        /// <summary>
        /// Free comments
        /// </summary>
        [XmlElement]
        public string Other
        {
            get { return m_Other; }
            set
            {
                string oldValue = m_Other;
                m_Other = value;
                UpdateProperty(Properties_PartInfos.Other, oldValue, value);
            }
        }

        /// <summary>
        /// Identification du composant
        /// <remarks>Id du Component</remarks>
        /// </summary>
        [XmlIgnore]
        public long ConnectivityPart
        {
            // Because the property is XmlIgnore, a part loaded from XML has 0 here until code
            // assigns it.
            set
            {
                long oldValue = m_ConnectivityPart;
                m_ConnectivityPart = value;
                UpdateProperty(Properties_PartInfos.ConnectivityPart, oldValue, value);
            }
            get { return m_ConnectivityPart; }
        }

        /// <summary>
        /// Unit is saved as an XML element and starts as EnumUnit.NONE until the part is given
        /// one.
        /// </summary>
        [XmlElement]
        public EnumUnit Unit
        {
            get { return m_Unit; }
            set
            {
                EnumUnit oldValue = m_Unit;
                m_Unit = value;
                UpdateProperty(Properties_PartInfos.Unit, oldValue, value);
            }
        }


        /// <summary>
        /// Type de la machine
        /// </summary>
        [XmlElement]
        public EnumMachineType MachineType
        {
            // The constructor starts this at UNKNOWN rather than the enum's default value.
            get { return m_MachineType; }
            set
            {
                EnumMachineType oldValue = m_MachineType;
                m_MachineType = value;
                UpdateProperty(Properties_PartInfos.MachineType, oldValue, value);
            }
        }


        /// <summary>
        /// Type de la machine
        /// </summary>
        [XmlElement]
        public EnumMachineSubtype MachineSubtype
        {
            get { return m_MachineSubtype; }
            set
            {
                EnumMachineSubtype oldValue = m_MachineSubtype;
                m_MachineSubtype = value;
                UpdateProperty(Properties_PartInfos.MachineSubtype, oldValue, value);
            }
        }

        /// <summary>
        /// Language used
        /// </summary>
        [XmlElement]
        public EnumLanguage Language
        {
            set
            {
                EnumLanguage oldValue = m_Language;
                m_Language = value;
                UpdateProperty(Properties_PartInfos.Language, oldValue, value);
            }
            get { return m_Language; }
        }

        /// <summary>
        /// name of the CPA template used
        /// </summary>
        [XmlElement]
        public string TemplateName
        {
            get { return m_TemplateName; }
            set
            {
                string oldValue = m_TemplateName;
                m_TemplateName = value;
                UpdateProperty(Properties_PartInfos.TemplateName, oldValue, value);
            }
        }

        /// <summary>
        /// The constructor starts this as "" rather than null, so it is written as an empty element
        /// by default.
        /// </summary>
        [XmlElement]
        public string WorkOrderId
        {
            get { return m_WorkOrderId; }
            set
            {
                string oldValue = m_WorkOrderId;
                m_WorkOrderId = value;
                UpdateProperty(Properties_PartInfos.WorkOrderId, oldValue, value);
            }
        }

        /// <summary>
        /// Plain int with no bound check; the constructor starts it at 0.
        /// </summary>
        [XmlElement]
        public int WorkOrderPartsToProduce
        {
            get { return m_WorkOrderPartsToProduce; }
            set
            {
                int oldValue = m_WorkOrderPartsToProduce;
                m_WorkOrderPartsToProduce = value;
                UpdateProperty(Properties_PartInfos.WorkOrderPartsToProduce, oldValue, value);
            }
        }

        /// <summary>
        /// ID of the CPA template used
        /// </summary>
        [XmlElement]
        public string TemplateID
        {
            // The constructor leaves this null, and XmlSerializer omits null string elements, so
            // no TemplateID element appears until one is assigned.
            get { return m_TemplateID; }
            set
            {
                string oldValue = m_TemplateID;
                m_TemplateID = value;
                UpdateProperty(Properties_PartInfos.TemplateID, oldValue, value);
            }
        }


        /// <summary>
        /// position of Template in Project Tree
        /// </summary>
        [XmlElement]
        public int TemplatePosition
        {
            // Stored and reported like the other ints, with no check that the position is in
            // range.
            get { return m_TemplatePosition; }
            set
            {
                int oldValue = m_TemplatePosition;
                m_TemplatePosition = value;
                UpdateProperty(Properties_PartInfos.TemplatePosition, oldValue, value);
            }
        }

        /// <summary>
        /// Version number 
        /// </summary>
        [XmlElement]
        public int Version
        {
            // The setter stores whatever number it is given and reports it like the other
            // properties; nothing here derives or increments it.
            get { return m_Version; }
            set
            {
                int oldValue = m_Version;
                m_Version = value;
                UpdateProperty(Properties_PartInfos.Version, oldValue, value);
            }
        }


    }
}
