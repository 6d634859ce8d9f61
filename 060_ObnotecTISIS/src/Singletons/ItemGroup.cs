/*
 * A group node in the tree that ActiveGroupingCollectionView builds. It extends
 * CollectionViewGroup and exposes the base class's protected item list and count so the view can
 * fill them. It also remembers its owning view, its parent group and its depth. Parent links let
 * the view walk from a group up toward the root. The depth feeds IsBottomLevel, which WPF reads to
 * tell groups of items from groups of subgroups.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Data;
using Obnotec.TISIS.Common.Controls.CollectionViews;

namespace Singletons;

[DebuggerDisplay("Name = {Name}, ItemCount = {ItemCount}")]
internal sealed class ItemGroup : CollectionViewGroup
{
    private readonly ActiveGroupingCollectionView collectionView;

    public ActiveGroupingCollectionView CollectionView
    {
        get
        {
            return collectionView;
        }
    }

    /// <summary>
    /// Writes go to the count that WPF reports as the group's item count. Setting it does not touch
    /// InternalItems, so the view must keep the two in step itself.
    /// </summary>
    public int InternalItemCount
    {
        get
        {
            return ProtectedItemCount;
        }
        set
        {
            ProtectedItemCount = value;
        }
    }

    public ObservableCollection<object> InternalItems
    {
        get
        {
            return ProtectedItems;
        }
    }

    private readonly ItemGroup parentGroup;

    private readonly int level;

    public override bool IsBottomLevel
    {
        get
        {
            // The comparison uses the view's live GroupDescriptions count. Adding or removing a
            // description therefore changes the answer for existing groups, even though their
            // level stays the same.
            return level == collectionView.GroupDescriptions.Count - BinaryResource.ReadInt32(8740);
        }
    }

    public ItemGroup ParentGroup
    {
        get
        {
            return parentGroup;
        }
    }

    /// <summary>
    /// The names the grouping view reads and sets the group's count, items, parent and view under.
    /// </summary>
    public new int ItemCount
    {
        get { return InternalItemCount; }
        set { InternalItemCount = value; }
    }

    public ObservableCollection<object> GroupItems
    {
        get { return InternalItems; }
    }

    public ItemGroup Parent
    {
        get { return ParentGroup; }
    }

    public ActiveGroupingCollectionView Owner
    {
        get { return CollectionView; }
    }

    public ItemGroup(object name, int level, ActiveGroupingCollectionView collectionView, ItemGroup parentGroup)
        : base(name)
    {
        this.collectionView = collectionView;
        this.level = level;
        this.parentGroup = parentGroup;
    }
}
