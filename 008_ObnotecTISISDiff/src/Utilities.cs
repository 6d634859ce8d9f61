/*
 * Searches the visual tree under an element for the first descendant of a given type.
 */
using System.Windows;
using System.Windows.Media;

namespace Obnotec.TISISDiff
{
    public static class Utilities
    {
        public static T FindDescendant<T>(DependencyObject _Obj) where T : DependencyObject
        {
            if (_Obj is null)
                return default(T);

            int Count = VisualTreeHelper.GetChildrenCount(_Obj);
            if (Count == 0)
                return default(T);

            // Direct children are checked first, so a matching child wins over a deeper match
            // under an earlier sibling.
            for (int i = 0; i < Count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(_Obj, i);
                if (child is T t)
                {
                    return t;
                }
            }
            // Then each child's subtree is searched depth-first in order. Null or childless input
            // returns default.
            for (int i = 0; i < Count; i++)
            {

                T t = FindDescendant<T>(VisualTreeHelper.GetChild(_Obj, i));
                if (!(t is null))
                {
                    return t;
                }
            }
            return default(T);
        }
    }
}
