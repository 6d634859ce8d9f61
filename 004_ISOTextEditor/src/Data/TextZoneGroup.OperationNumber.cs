// The CAM project document numbers the zone groups of its editors (one
// number per CAM operation) under this name; joined to the group's id.
namespace ISOTextEditor.Data
{
    public partial class TextZoneGroup
    {
        /// <summary>Number of the CAM operation the group shows (<see cref="Id"/>).</summary>
        public int Number
        {
            get { return Id; }
            set { Id = value; }
        }
    }
}
