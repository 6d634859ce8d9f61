// The CAM project document carries an operation's number to and from the
// zone groups of its editors under this name; joined to the operation's id.
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProjectOperation
    {
        /// <summary>Number of the operation (<see cref="Id"/>).</summary>
        [XmlIgnore]
        public int Number
        {
            get { return Id; }
            set { Id = value; }
        }
    }
}
