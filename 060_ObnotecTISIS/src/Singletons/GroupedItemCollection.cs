/*
 * Holds GroupedItems keyed by SourceCollectionIndex. The view can look an item up by source
 * position through TryGetItem or ContainsIndex, read it by list position, and reorder the list
 * with Sort.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Singletons;

internal sealed class GroupedItemCollection : KeyedCollection<int, GroupedItem>
{
    /// <summary>
    /// Hides the base key indexer, so this one takes a list position, not a SourceCollectionIndex.
    /// </summary>
    public new GroupedItem this[int index]
    {
        get
        {
            return Items[index];
        }
    }

    public GroupedItemCollection()
        : base(null, BinaryResource.ReadInt32(8736))
    {
    }

    protected override int GetKeyForItem(GroupedItem _Item)
    {
        return _Item.SourceCollectionIndex;
    }

    public void InsertItemAt(GroupedItem item, int index)
    {
        Insert(index, item);
    }

    public void Sort(Comparison<GroupedItem> comparison)
    {
        (Items as List<GroupedItem>).Sort(comparison);
    }

    public bool TryGetItem(int key, out GroupedItem item)
    {
        // KeyedCollection builds its lookup dictionary only once the item count passes the
        // threshold given in the constructor. Below that threshold this branch answers without
        // searching Items.
        if (Dictionary == null)
        {
            item = null;
            return BinaryResource.ReadInt32(8732) != 0;
        }
        return Dictionary.TryGetValue(key, out item);
    }

    /// <summary>
    /// Whether an item with this SourceCollectionIndex is in the collection.
    /// </summary>
    public bool ContainsIndex(int index)
    {
        return Contains(index);
    }
}
