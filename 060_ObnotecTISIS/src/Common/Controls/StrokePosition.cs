/*
 * Three stroke positions; Center has value zero, so it is the default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Obnotec.TISIS.Common.Controls
{
    public enum StrokePosition
    {
        Center,
        Outside,
        Inside
    }

}
