/*
 * Gives the fixed default names for the horizontal and vertical axes.
 */
namespace RenriLor
{
    internal static class AxisNames
    {
        internal static string Default_HorizontalAxisName { get { return "Z"; } }
        internal static string Default_VerticalAxisName { get { return "X"; } }
    }
}
