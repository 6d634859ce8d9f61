/*
 * Represents one program channel of a part: its path index, ISO code text, synchronization and
 * added empty lines, operations and owning Program. Path and ISOCode report changes through
 * UpdateProperty with Properties_ProgramChannel keys, while Operations and Program raise
 * NotifyChanged with the property name. For XML, Path is an attribute, and OriginalText is written
 * under the element name ISOCode while the ISOCode property itself is ignored. The line lists are
 * handed out and taken in by reference through get and set methods.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{

    public partial class ProgramChannel : TrackableBase,System.ICloneable
    {
        private int m_Path;
        private string m_IsoCode;
        private string m_OriginalText;
        private List<CodeLine> m_SynchroLines;
        private List<CodeLine> m_AddedEmptyLines;
        internal List<System.Text.RegularExpressions.Match> SharpComments;
        /// <summary>
        /// PartInfoIndex and ToolIndex start at -1, a value no list position can take, until other
        /// code assigns them.
        /// </summary>
        internal int PartInfoIndex;
        internal int ToolIndex;
        private ObservableCollection<Operation> m_Operations;
        private Program m_Program;

        public ProgramChannel()
        {
            this.OriginalText = "";
            m_SynchroLines = new List<CodeLine>();
            m_AddedEmptyLines = new List<CodeLine>();
            SharpComments = new List<System.Text.RegularExpressions.Match>();            
            PartInfoIndex = -1;
            ToolIndex = -1;
            m_Operations = new ObservableCollection<Operation>();

            this.NotUsedChannel = false;
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that adds or removes lines changes this
        /// channel's list.
        /// </summary>
        public List<CodeLine> GetSynchroLines()
        {
            return m_SynchroLines;
        }

       [XmlIgnore]
        public ObservableCollection<Operation> Operations
        {
            get { return m_Operations; }
            set
            {
                ObservableCollection<Operation> oldVal = m_Operations;
                m_Operations = value;
                NotifyChanged("Operations");
            }
        }

        /// <summary>
        /// Stores the reference as given without copying; passing null makes GetSynchroLines return
        /// null afterwards.
        /// </summary>
        public void SetSynchroLines(List<CodeLine> _SynchroLines)
        {
            m_SynchroLines = _SynchroLines;
        }

        public List<CodeLine> GetAddedEmptyLines()
        {
            return m_AddedEmptyLines;
        }

        public void SetAddedEmptyLines(List<CodeLine> _AddedEmptyLines)
        {
            m_AddedEmptyLines = _AddedEmptyLines;
        }

        /// <summary>
        /// Flag qui indique si le programme doit être chargé et stocké.
        /// </summary>
        [XmlIgnore]
        public bool NotUsedChannel { get; set; }
        [XmlIgnore]
        public int IndexProgramEditors { get; set; }

        [XmlIgnore]
        public Program Program
        {
            get { return m_Program; }
            set
            {
                Program oldVal = m_Program;
                m_Program = value;
                NotifyChanged("Program");
            }
        }


        /// <summary>
        /// Path index
        /// </summary>
        [XmlAttribute]
        public int Path
        {
            get { return m_Path; }
            set
            {
                int oldValue = m_Path;
                m_Path = value;
                UpdateProperty(Properties_ProgramChannel.Path, oldValue, value);
            }
        }

        /// <summary>
        /// Code ASCII ISO
        /// </summary>
        [XmlIgnore]
        public string ISOCode
        {
            get { return m_IsoCode; }
            set
            {
                string oldValue = m_IsoCode;
                m_IsoCode = value;
                UpdateProperty(Properties_ProgramChannel.ISOCode, oldValue, value);
            }
        }

        /// <summary>
        /// Il contient le texte avant job du compilateur.
        /// </summary>
        [XmlElement("ISOCode")]
        public string OriginalText
        {
            get { return m_OriginalText; }
            // Unlike ISOCode, this setter stores the text without calling UpdateProperty.
            set { m_OriginalText = value; }
        }
        
        /// <summary>
        /// Writes the field directly, bypassing the ISOCode setter, so this change makes no
        /// UpdateProperty call.
        /// </summary>
        public void SetISOCode(string _ISOCode)
        {
            m_IsoCode = _ISOCode;
        }

        #region Clone !

        /// <summary>
        /// Copies OriginalText and hands over the same Operations collection and synchro line list
        /// by reference, so edits to either list show in both channels; Path, ISOCode, added empty
        /// lines, the indexes and Program are not copied and keep the new object's defaults.
        /// </summary>
        public object Clone()
        {
            ProgramChannel pgm = new ProgramChannel();
            pgm.OriginalText = this.OriginalText;
            pgm.Operations = this.Operations;
            pgm.SetSynchroLines(this.GetSynchroLines());
            return pgm;
        }

        #endregion Clone !
    }
}
