// The zone state the CAM project document moves between a zone and its
// operation section: whether the zone is shown and the brush (colour name) it is drawn with.
namespace ISOTextEditor.Data
{
    public partial class TextZone
    {
        private bool m_IsVisible = true;
        private string m_Brush;

        public bool IsVisible
        {
            get { return m_IsVisible; }
            set { m_IsVisible = value; }
        }

        public string Brush
        {
            get { return m_Brush; }
            set { m_Brush = value; }
        }
    }
}
