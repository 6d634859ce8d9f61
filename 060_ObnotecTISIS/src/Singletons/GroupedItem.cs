/*
 * Represents one source item inside an ActiveGroupingCollectionView. It records the item, its
 * position in the source collection and the ItemGroup it sits in, and it holds the item's group
 * key values in a dependency property. When those values change from one non-null array to a
 * different one, the change callback takes the view's SyncRoot lock. It then pulls the item out of
 * its groups and asks the view to rebuild groups for it. Regrouping therefore follows value
 * changes, and the view never has to scan for them.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows;
using Obnotec.TISIS.Common.Controls.CollectionViews;

namespace Singletons;

[DebuggerDisplay("SourceCollectionIndex = {SourceCollectionIndex}")]
internal sealed class GroupedItem : DependencyObject
{
    /// <summary>
    /// The view sets this field, and the change callback dereferences Group.CollectionView, so it
    /// must be non-null before GroupValues changes between two non-null arrays.
    /// </summary>
    private ItemGroup group;
    private int sourceCollectionIndex;
    private object sourceCollectionItem;
    public ItemGroup Group
    {
        get
        {
            return group;
        }
        set
        {
            group = value;
        }
    }

    public static readonly DependencyProperty GroupValuesProperty = DependencyProperty.Register(StringTable.ReadString(21575), typeof(object[]), typeof(GroupedItem), new PropertyMetadata(new PropertyChangedCallback(GroupValuesProperty_PropertyChanged)));

    private static void GroupValuesProperty_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        GroupedItem groupedItem = d as GroupedItem;
        if (groupedItem != null)
        {
            // The first assignment (old value null) and a clear (new value null) do not regroup.
            // Only a change in contents does, and contents are compared position by position with
            // object.Equals.
            if (e.OldValue != null && e.NewValue != null && !AreValuesEqual((object[])e.NewValue, (object[])e.OldValue))
            {
                ActiveGroupingCollectionView collectionView = groupedItem.Group.CollectionView;
                object syncRoot = collectionView.SyncRoot;
                // lockTaken lets the finally block exit the monitor only when Enter actually
                // acquired it, so an exception before acquisition does not release a lock that is
                // not held.
                bool lockTaken = BinaryResource.ReadInt32(8704) != 0;
                try
                {
                    Monitor.Enter(syncRoot, ref lockTaken);
                    ActiveGroupingCollectionView.RemoveItemFromGroups(groupedItem);
                    collectionView.RebuildGroupsFor(groupedItem, BinaryResource.ReadInt32(8708) != 0);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncRoot);
                    }
                }
            }
        }
    }

    private static bool AreValuesEqual(object[] first, object[] second)
    {
        // A null first array matches only a null second one; all other cases go on to the length
        // and element checks.
        if (first == null)
        {
            return second == null;
        }
        if (second == null || first.Length != second.Length)
        {
            return BinaryResource.ReadInt32(8712) != 0;
        }
        for (int i = BinaryResource.ReadInt32(8716); i < first.Length; i += BinaryResource.ReadInt32(8724))
        {
            if (!object.Equals(first[i], second[i]))
            {
                return BinaryResource.ReadInt32(8720) != 0;
            }
        }
        return BinaryResource.ReadInt32(8728) != 0;
    }

    public object[] GroupValues
    {
        get
        {
            return (object[])GetValue(GroupValuesProperty);
        }
    }

    public int SourceCollectionIndex
    {
        get
        {
            return sourceCollectionIndex;
        }
        set
        {
            sourceCollectionIndex = value;
        }
    }

    public object SourceCollectionItem
    {
        get
        {
            return sourceCollectionItem;
        }
        set
        {
            sourceCollectionItem = value;
        }
    }

    /// <summary>
    /// The names the grouping view reads and sets the source position and object under.
    /// </summary>
    public int Index
    {
        get { return SourceCollectionIndex; }
        set { SourceCollectionIndex = value; }
    }

    public object Item
    {
        get { return SourceCollectionItem; }
        set { SourceCollectionItem = value; }
    }
}
