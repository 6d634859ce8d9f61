using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Identification of a tool (code, designation and DMS reference) that the tools view (027
    /// ToolsMainView) copies from a support package tool onto the article's tool. Description is the
    /// name under which the package side reads the designation.
    /// </summary>
    public class ToolIdentification
    {
        public string Code { get; set; }

        public string Designation { get; set; }

        [XmlIgnore]
        public string Description
        {
            get { return Designation; }
            set { Designation = value; }
        }

        public string Dms { get; set; }
    }

    public partial class Tool
    {
        [XmlIgnore]
        public ToolIdentification Identification { get; set; } = new ToolIdentification();

        /// <summary>
        /// Set on tools the lite tools view (027 ToolsLiteMainView) creates from its rows.
        /// </summary>
        [XmlIgnore]
        public bool IsVariable { get; set; }
    }

    public partial class ToolArticle
    {
        /// <summary>
        /// The name under which the lite tools view reads and sets the article's tool type (Type).
        /// </summary>
        [XmlIgnore]
        public EnumToolType ToolArticleType
        {
            get { return Type; }
            set { Type = value; }
        }

        /// <summary>
        /// The name under which the active tool template (027 ActiveToolTemplate) reads and edits the
        /// article's tools (its sister tools, Tools).
        /// </summary>
        [XmlIgnore]
        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<Tool> Sister
        {
            get { return Tools; }
        }

        /// <summary>
        /// The names under which the add-article views (027 ToolSystemView, AddToolArticleWindow)
        /// read the article number (Code, Id) and the position the article stands on (PositionIndex).
        /// </summary>
        [XmlIgnore]
        public int Code
        {
            get { return Number; }
            set { Number = value; }
        }

        [XmlIgnore]
        public int Id
        {
            get { return Number; }
            set { Number = value; }
        }

        [XmlIgnore]
        public int PositionIndex
        {
            get { return Position; }
            set { Position = value; }
        }
    }
}
