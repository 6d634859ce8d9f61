/*
 * Makes already-built WPF views show newly localized text by walking the visual tree under the
 * given element; each UserControl that stores its change handler in a private field gets a change
 * raised for all properties, and every ComboBox beneath it is re-rendered.
 */
namespace Obnotec.TISIS.Common.Utils
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    public static class BindingUtilities
    {
        public static void UpdateLocalizedBinding(DependencyObject _Object)
        {
            var _UserControlList = _Object.FindVisualChildren<UserControl>();

            if (_UserControlList == null) return;

            foreach (var _UserControl in _UserControlList)
            {
                // Only a private field with this exact name declared on the runtime type is found;
                // controls lacking it are skipped, ComboBoxes included.
                var _PropertyInfo = _UserControl.GetType().GetField("PropertyChangedEventhandler", BindingFlags.NonPublic | BindingFlags.Instance);

                if (_PropertyInfo != null)
                {
                    var _ProperyChangedEvent = _PropertyInfo.GetValue(_UserControl) as PropertyChangedEventHandler;
                    if (_ProperyChangedEvent != null)
                        _ProperyChangedEvent.Invoke(_UserControl, new PropertyChangedEventArgs(null));


                    var _ComboBoxList = _UserControl.FindVisualChildren<ComboBox>();
                    if (_ComboBoxList != null)
                    {
                        foreach (var _ComboBox in _ComboBoxList)
                        {
                            var _OldItemIndex = _ComboBox.SelectedIndex;
                            // Clearing the selection around Refresh rebuilds the selected item's
                            // display as well; an original index of -1 is restored as -1.
                            _ComboBox.SelectedIndex = -1;
                            _ComboBox.Items.Refresh();
                            _ComboBox.SelectedIndex = _OldItemIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pre-order depth-first: a match is yielded before its descendants, which are still
        /// searched, so nested matches appear too.
        /// </summary>
        private static IEnumerable<T> FindVisualChildren<T>(this DependencyObject _Object) where T : DependencyObject
        {
            if (_Object == null) yield break;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(_Object); i++)
            {
                var _Child = VisualTreeHelper.GetChild(_Object, i);
                if (_Child != null && _Child is T)
                    yield return (T)_Child;

                foreach (T _ChildOfChild in _Child.FindVisualChildren<T>())
                    yield return _ChildOfChild;
            }
        }
    }
}
