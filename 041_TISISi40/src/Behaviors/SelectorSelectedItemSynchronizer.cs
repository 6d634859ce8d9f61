/*
 * Keeps the SelectedIndex of WPF Selector controls tied to a named group. Setting the attached
 * Group string moves a Selector into that group. Every Selector in a group binds its SelectedIndex
 * two-way to the group's one shared container, so all members share a single source value. The
 * group table is static, so membership spans every window in the process.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace TISIS.i40.Behaviors
{
    public sealed class SelectorSelectedItemSynchronizer
    {
        public static readonly DependencyProperty GroupProperty =
            DependencyProperty.RegisterAttached("Group", typeof(String), typeof(SelectorSelectedItemSynchronizer),
                new PropertyMetadata(string.Empty, OnGroupChanged));

        public static void SetGroup(DependencyObject _Obj, String _Group)
        {
            _Obj.SetValue(GroupProperty, _Group);
        }

        public static String GetGroup(DependencyObject _Obj)
        {
            return (String)_Obj.GetValue(GroupProperty);
        }



        /// <summary>
        /// Maps each group name to its container. An entry exists only while its list holds at
        /// least one Selector, because RemoveFromGroup drops empty groups.
        /// </summary>
        private static readonly Dictionary<String, SelectedIndexContainer> s_Groups =
            new Dictionary<String, SelectedIndexContainer>();

        /// <summary>
        /// Runs on each Group change and removes from the old group before adding to the new. For
        /// example, changing "A" to "B" takes the selector out of A's list, deleting A if it was
        /// the last member, then binds it to B's container. Objects that are not Selectors are
        /// ignored.
        /// </summary>
        private static void OnGroupChanged(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            var newValue = _E.NewValue == DependencyProperty.UnsetValue ? String.Empty : (string)_E.NewValue;
            var oldValue = _E.NewValue == DependencyProperty.UnsetValue ? String.Empty : (string)_E.OldValue;
            var selector = _D as Selector;
            if (selector == null)
            {
                return;
            }
            RemoveFromGroup(oldValue, selector);
            AddToGroup(newValue, selector);
        }

        private static void RemoveFromGroup(string _GroupName, Selector _Selector)
        {
            // A name with no entry, such as the default empty string, is a no-op.
            if (s_Groups.ContainsKey(_GroupName))
            {
                s_Groups[_GroupName].Selectors.Remove(_Selector);
                // Dropping the emptied group means the next Selector to join starts a fresh
                // container at -1.
                if (s_Groups[_GroupName].Selectors.Count <= 0)
                {
                    s_Groups.Remove(_GroupName);
                }
            }
        }

        private static void AddToGroup(string _GroupName, Selector _Selector)
        {
            if (s_Groups.ContainsKey(_GroupName))
            {
                s_Groups[_GroupName].Selectors.Add(_Selector);
            }
            else
            {
                // The first member creates the container with SelectedIndex -1, Selector's value
                // for "no selection", so binding it clears that Selector's selection.
                s_Groups.Add(_GroupName,
                    new SelectedIndexContainer
                    {
                        Selectors = new List<Selector> { _Selector },
                        SelectedIndex = -1
                    });

                
            }
            // Later members bind to the existing container and take the group's current index when
            // they join.
            var container = s_Groups[_GroupName];
            var bind = new Binding
                            {
                                Path = new PropertyPath("SelectedIndex"),
                                Mode = BindingMode.TwoWay,
                                Source = container
                            };

            // This replaces any binding the Selector already had on SelectedIndex.
            _Selector.SetBinding(Selector.SelectedIndexProperty, bind);
        }

        #region Helper class declaration

        /// <summary>
        /// Binding source for one group, holding the shared index and the member list used for
        /// removal.
        /// </summary>
        private class SelectedIndexContainer
        {
            public int SelectedIndex { get; set; }

            public IList<Selector> Selectors { get; set; }

        }
        #endregion //Helper class declaration
    }
}
