// Helpers the user-rights controls call: the roles list as an observable copy, and the window an element
// sits in (the selection windows' OK/Cancel buttons close their window).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Obnotec.TISIS.Controls.UserRights
{
    internal static class UserRightsCollectionExtensions
    {
        /// <summary>A new observable collection with the items (a copy: changing it leaves the source as it is).</summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> _Items)
        {
            return new ObservableCollection<T>(_Items);
        }
    }

    internal static class VisualTreeHelpers
    {
        /// <summary>The nearest element of type T above the element (visual tree, else logical tree), or null.</summary>
        public static T FindAncestor<T>(DependencyObject _Element) where T : DependencyObject
        {
            DependencyObject l_Current = _Element == null ? null : GetParent(_Element);
            while (l_Current != null)
            {
                if (l_Current is T)
                {
                    return (T)l_Current;
                }
                l_Current = GetParent(l_Current);
            }
            return null;
        }

        /// <summary>The element itself or the nearest element above it that is of the type, or null.</summary>
        public static DependencyObject FindParent(this DependencyObject _Element, Type _Type)
        {
            DependencyObject l_Current = _Element;
            while (l_Current != null)
            {
                if (_Type.IsInstanceOfType(l_Current))
                {
                    return l_Current;
                }
                l_Current = GetParent(l_Current);
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject _Element)
        {
            DependencyObject l_Parent = null;
            if (_Element is Visual || _Element is System.Windows.Media.Media3D.Visual3D)
            {
                l_Parent = VisualTreeHelper.GetParent(_Element);
            }
            return l_Parent ?? LogicalTreeHelper.GetParent(_Element);
        }
    }
}
