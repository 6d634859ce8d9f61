// The tool properties a tool view can show; the ribbon passes their names as the read filter.
namespace Obnotec.TISIS
{
    public enum EnumToolViewProperty
    {
        TOOL_NUMBER,
        OFFSET_TIP,
        CUTTING_EDGE,
        PRESETTING_CODE
    }
}
