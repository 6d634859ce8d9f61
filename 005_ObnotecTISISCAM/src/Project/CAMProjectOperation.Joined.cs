using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.CAM.Project
{
    /// <summary>
    /// The name the operation-list upgrade uses for the sections of an operation.
    /// </summary>
    public partial class CAMProjectOperation
    {
        [XmlIgnore]
        public ObservableTrackableCollection<CAMProjectOperationSection> Sections
        {
            get { return OperationSections; }
        }
    }
}
