// Stand-in for MahApps.Metro's TreeHelper (MahApps.Metro.Controls), not served here: the visual
// tree searches that the ISO creator (053) calls as extension methods.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro.Controls
{
    public static class TreeHelper
    {
        /// <summary>The nearest ancestor of type T in the visual (else logical) tree, or null.</summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : (child is Visual ? VisualTreeHelper.GetParent(child) : null) ?? LogicalTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
                parent = (parent is Visual ? VisualTreeHelper.GetParent(parent) : null) ?? LogicalTreeHelper.GetParent(parent);
            return parent as T;
        }

        /// <summary>The first descendant of type T, depth first; with a name given, the first of type T with that name.</summary>
        public static T FindChild<T>(this DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null) return null;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typed && (string.IsNullOrEmpty(childName) || (child is FrameworkElement element && element.Name == childName)))
                    return typed;
                T found = FindChild<T>(child, childName);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Every descendant of type T in the visual tree, depth first.</summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject source) where T : DependencyObject
        {
            if (source == null) yield break;
            int count = VisualTreeHelper.GetChildrenCount(source);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(source, i);
                if (child is T typed) yield return typed;
                foreach (T descendant in FindChildren<T>(child)) yield return descendant;
            }
        }
    }
}
