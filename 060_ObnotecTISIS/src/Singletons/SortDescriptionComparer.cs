/*
 * Orders items by a SortDescriptionCollection, evaluating each description in turn and stopping at
 * the first one that tells two items apart. Property values are read through a WPF Binding, so a
 * PropertyName may be any binding path. Each item's values are cached in an ArrayList indexed by
 * description position, filled lazily the first time a comparison needs that level. Cached values
 * stay until RemoveCachedValues drops the item, so callers must remove an item whose sort
 * properties changed before comparing it again.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Singletons;

internal sealed class SortDescriptionComparer : Comparer<object>
{
    /// <summary>
    /// The cache is keyed by the item itself using default equality. An entry is added for every
    /// item compared and is removed only through RemoveCachedValues.
    /// </summary>
    private readonly Dictionary<object, ArrayList> cachedValues;

    private readonly SortDescriptionCollection sortDescriptions;

    private static readonly DependencyProperty ValueProperty = DependencyProperty.Register(StringTable.ReadString(995), typeof(object), typeof(SortDescriptionComparer));

    public SortDescriptionComparer(SortDescriptionCollection sortDescriptions)
    {
        this.sortDescriptions = sortDescriptions;
        cachedValues = new Dictionary<object, ArrayList>();
    }

    private static object GetPropertyValue(object item, string propertyPath)
    {
        // A throwaway target lets the binding engine resolve the path. ClearValue in the finally
        // block removes the binding, so the target stops referencing the source item.
        DependencyObject target = new DependencyObject();
        try
        {
            Binding binding = new Binding(propertyPath);
            binding.Source = item;
            binding.Mode = (BindingMode)BinaryResource.ReadInt32(8744);
            BindingOperations.SetBinding(target, ValueProperty, binding);
            return target.GetValue(ValueProperty);
        }
        finally
        {
            target.ClearValue(ValueProperty);
        }
    }

    private static object GetCachedValue(object item, string propertyPath, ArrayList values, int index)
    {
        object value;
        // Values are appended in description order, so slot index is filled only after all earlier
        // slots are. The Compare loop visits descriptions in ascending order, which keeps this
        // true.
        if (values.Count == index)
        {
            values.Add(value = GetPropertyValue(item, propertyPath));
        }
        else
        {
            value = values[index];
        }
        return value;
    }

    private ArrayList GetCachedValues(object item)
    {
        ArrayList values;
        if (!cachedValues.TryGetValue(item, out values))
        {
            cachedValues.Add(item, values = new ArrayList(sortDescriptions.Count));
        }
        return values;
    }

    public void RemoveCachedValues(object item)
    {
        cachedValues.Remove(item);
    }

    public override int Compare(object _X, object _Y)
    {
        ArrayList xValues = GetCachedValues(_X);
        ArrayList yValues = GetCachedValues(_Y);
        int result = BinaryResource.ReadInt32(8748);
        // Identical references skip evaluation and return the initial result, but the cache
        // entries above are still created for them.
        if (_X != _Y)
        {
            int index = BinaryResource.ReadInt32(8752);
            while (result == 0 && index < sortDescriptions.Count)
            {
                string propertyPath;
                object xValue;
                object yValue;
                SortDescription sortDescription = sortDescriptions[index];
                propertyPath = sortDescription.PropertyName;
                xValue = GetCachedValue(_X, propertyPath, xValues, index);
                yValue = GetCachedValue(_Y, propertyPath, yValues, index);
                sortDescription = sortDescriptions[index];
                ListSortDirection listSortDirection = sortDescription.Direction;
                switch (listSortDirection)
                {
                    case ListSortDirection.Ascending:
                        {
                            // Comparer.Default uses IComparable and treats null as less than any
                            // value. Values of incompatible types make it throw ArgumentException.
                            result = Comparer.Default.Compare(xValue, yValue);
                            break;
                        }
                    case ListSortDirection.Descending:
                        {
                            // Swapping the arguments reverses the order. Example with Name
                            // ascending, then Age descending: x (Ann, 30) and y (Ann, 25) tie on
                            // Name, then Compare(25, 30) is negative, so x sorts before y.
                            result = Comparer.Default.Compare(yValue, xValue);
                            break;
                        }
                }
                index += BinaryResource.ReadInt32(8760);
            }
        }
        return result;
    }
}
