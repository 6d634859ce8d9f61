using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// Represents the Mastercam Swiss type assembly configuration project definition.
    /// </summary>
    public class MastercamSwissConfigProject
    {
        /// <summary>
        /// The path of the project to open in Mastercam Swiss type.
        /// </summary>
        private string path;

        /// <summary>
        /// The label.
        /// </summary>
        private string label;

        /// <summary>
        /// The designation
        /// </summary>
        private string designation;

        /// <summary>
        /// The comment
        /// </summary>
        private string comment;

        /// <summary>
        /// Initializes a new instance of the <see cref="MastercamSwissConfigProject"/> class.
        /// </summary>
        public MastercamSwissConfigProject()
        {
            // Empty defaults mean that all four attributes are always present when the project is
            // written.
            this.path = string.Empty;
            this.label = string.Empty;
            this.designation = string.Empty;
            this.comment = string.Empty;
        }

        /// <summary>
        /// Gets or sets the path of the project to open in Mastercam Swiss type.
        /// </summary>
        [XmlAttribute(
            AttributeName = "PATH")]
        public string Path
        {
            get
            {
                return this.path;
            }

            set
            {
                this.path = value;
            }
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        [XmlAttribute(
            AttributeName = "LABEL")]
        public string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Gets or sets the designation.
        /// </summary>
        [XmlAttribute(
            AttributeName = "DESIGNATION")]
        public string Designation
        {
            get
            {
                return this.designation;
            }

            set
            {
                this.designation = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        [XmlAttribute(
            AttributeName = "COMMENT")]
        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
            }
        }
    }
}
