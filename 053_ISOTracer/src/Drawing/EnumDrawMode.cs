/*
 * Ways of drawing; Free is first and so is the default value.
 */
namespace ISOTracer.Drawing
{
    public enum EnumDrawMode
    {
        Free,
        Line,
        Angle
    }
}
