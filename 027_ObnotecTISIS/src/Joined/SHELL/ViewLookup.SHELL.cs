// The ribbon tabs reach the control of a given type that hosts a view
// (ToolsMainView.This<ToolsTabItem>()): the first ancestor of that type in the visual or logical
// tree, else the first such control in the view's window.
using System.Windows;
using System.Windows.Media;

namespace Obnotec.TISIS.Controls.Ribbon
{
    internal static class ViewLookup
    {
        extension(DependencyObject _Element)
        {
            public T This<T>() where T : DependencyObject
            {
                if (_Element == null)
                {
                    return null;
                }
                for (DependencyObject l_Current = _Element; l_Current != null; l_Current = Parent(l_Current))
                {
                    if (l_Current is T l_Found)
                    {
                        return l_Found;
                    }
                }
                Window l_Window = Window.GetWindow(_Element) ?? Application.Current?.MainWindow;
                return l_Window == null ? null : Find<T>(l_Window);
            }
        }

        private static DependencyObject Parent(DependencyObject _Element)
        {
            DependencyObject l_Parent = (_Element is Visual || _Element is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetParent(_Element) : null;
            return l_Parent ?? LogicalTreeHelper.GetParent(_Element);
        }

        private static T Find<T>(DependencyObject _Root) where T : DependencyObject
        {
            foreach (object l_Child in LogicalTreeHelper.GetChildren(_Root))
            {
                if (l_Child is T l_Found)
                {
                    return l_Found;
                }
                if (l_Child is DependencyObject l_Object)
                {
                    T l_Inner = Find<T>(l_Object);
                    if (l_Inner != null)
                    {
                        return l_Inner;
                    }
                }
            }
            return null;
        }
    }
}
