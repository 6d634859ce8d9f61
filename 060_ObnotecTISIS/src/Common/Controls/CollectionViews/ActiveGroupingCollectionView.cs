/*
 * Presents an IList source as a WPF collection view that can be filtered, sorted and grouped into
 * a tree of ItemGroup objects. It patches itself for single-item Add, Remove, Replace and Move
 * changes, and rebuilds fully on Reset or Refresh. Each visible source element is wrapped in a
 * GroupedItem that records its source index. The wrappers in items, kept in view order, are what
 * Count, GetItemAt and enumeration see. When group descriptions exist, each wrapper gets a
 * MultiBinding whose converter is this view, and RebuildGroupsFor files the wrapper under
 * rootGroups using the values that binding produces. Change handlers update items, indices and
 * groups while holding the base class's sync root, and raise the matching notification after the
 * lock is released.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using Singletons;

namespace Obnotec.TISIS.Common.Controls.CollectionViews
{
	public sealed class ActiveGroupingCollectionView : CollectionView, IMultiValueConverter
	{
		/// <summary>
		/// Compiled once from an expression tree that calls the base CollectionView's
		/// ValidateCollectionChanged by name, so the private ValidateCollectionChanged wrapper can
		/// invoke it. If the name could not be bound, type initialization would fail.
		/// </summary>
		private static readonly Action<CollectionView, NotifyCollectionChangedEventArgs> ValidateCollectionChangedAction = ActiveGroupingCollectionView.CreateValidateCollectionChangedAction();

		/// <summary>
		/// Built the same way for the base SyncRoot property. The result is the object that
		/// RefreshOverride and the source change handlers lock on.
		/// </summary>
		private static readonly Func<CollectionView, object> SyncRootFunction = ActiveGroupingCollectionView.CreateSyncRootFunction();

		/// <summary>
		/// Wrappers for the items that pass the filter, in view order. Each wrapper also carries
		/// its source index, which TryGetItem and ContainsIndex look up.
		/// </summary>
		private readonly GroupedItemCollection items;

		/// <summary>
		/// Set by RefreshOverride from GroupDescriptions.Count. While it is false, no group
		/// bindings are made and Groups returns null.
		/// </summary>
		private bool isGrouping;

		/// <summary>
		/// Comparer set through CustomSort. RefreshOverride uses it only when there are no sort
		/// descriptions, and a change that leaves sort descriptions non-empty clears it.
		/// </summary>
		private IComparer customFlatSort;

		/// <summary>
		/// Comparer that decides item order, or null for source order. It is reset to null at the
		/// start of each refresh, then chosen from the sort descriptions or from CustomSort. Add,
		/// Replace and Move consult it to decide where items go.
		/// </summary>
		private IComparer childItemComparer;

		private readonly ObservableCollection<GroupDescription> groupDescriptions;

		/// <summary>
		/// Top-level ItemGroup objects, exposed read-only through Groups.
		/// </summary>
		private readonly ObservableCollection<object> rootGroups;

		private readonly ReadOnlyObservableCollection<object> rootGroupsReadOnly;

		/// <summary>
		/// Created lazily by the SortDescriptions getter and detached (set to null) by the
		/// CustomSort setter. SetSortDescriptions keeps the change subscription in step.
		/// </summary>
		private SortDescriptionCollection sortDescriptions;

		public override bool CanGroup
		{
			get
			{
				return true;
			}
		}

		public override bool CanSort
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Counts only visible items, not the source.
		/// </summary>
		public override int Count
		{
			get
			{
				return this.items.Count;
			}
		}

		/// <summary>
		/// Gets or sets the comparer used to sort the items when no sort descriptions are set.
		/// </summary>
		/// <returns>
		/// The comparer used to sort items.
		/// </returns>
		public IComparer CustomSort
		{
			get
			{
				return this.customFlatSort;
			}
			set
			{
				this.customFlatSort = value;
				// Dropping the sort descriptions makes CustomSort the active sort at the next
				// refresh. A later read of SortDescriptions starts a fresh, empty collection.
				this.SetSortDescriptions(null);
				base.Refresh();
			}
		}

		public override ObservableCollection<GroupDescription> GroupDescriptions
		{
			get
			{
				return this.groupDescriptions;
			}
		}

		public override ReadOnlyObservableCollection<object> Groups
		{
			get
			{
				// Null when no group descriptions were present at the last refresh.
				if (!this.isGrouping)
				{
					return null;
				}
				return this.rootGroupsReadOnly;
			}
		}

		private bool IsCurrentInView
		{
			get
			{
				if (base.CurrentPosition < 0)
				{
					return false;
				}
				// True only for positions 0 through Count - 1, so before-first (-1) and after-last
				// (Count) count as out of view.
				return base.CurrentPosition <= this.Count - 1;
			}
		}

		public override bool IsEmpty
		{
			get
			{
				return this.items.Count == 0;
			}
		}

		private IList SourceCollection
		{
			get
			{
				// The constructor accepts only an IList, so this cast holds. The change handlers
				// need indexed access.
				return (IList)base.SourceCollection;
			}
		}

		/// <summary>
		/// Gets the description of the data sorting in a collection view.
		/// </summary>
		/// <returns>
		/// A collection of <see cref="T:System.ComponentModel.SortDescription"></see> objects.
		/// </returns>
		public override SortDescriptionCollection SortDescriptions
		{
			get
			{
				// Lazy creation also subscribes SortDescriptionsChanged through
				// SetSortDescriptions.
				if (this.sortDescriptions == null)
				{
					this.SetSortDescriptions(new SortDescriptionCollection());
				}
				return this.sortDescriptions;
			}
		}

		internal object SyncRoot
		{
			get
			{
				return ActiveGroupingCollectionView.SyncRootFunction(this);
			}
		}

		public ActiveGroupingCollectionView(IList _Collection) : base(_Collection)
		{
			this.groupDescriptions = new ObservableCollection<GroupDescription>();
			// Any change to the group descriptions triggers a full refresh.
			this.groupDescriptions.CollectionChanged += new NotifyCollectionChangedEventHandler(this.GroupDescriptionsChanged);
			this.rootGroups = new ObservableCollection<object>();
			this.rootGroupsReadOnly = new ReadOnlyObservableCollection<object>(this.rootGroups);
			this.items = new GroupedItemCollection();
			// isGrouping is still false here, so the initial load creates no group bindings and
			// the view stays unsorted until a refresh.
			this.LoadItems();
		}

		private static void ClearGroupValuesBinding(GroupedItem _Item)
		{
			// Removing the binding stops the wrapper from tracking the item's properties once it
			// leaves the view or its groups.
			BindingOperations.ClearBinding(_Item, GroupedItem.GroupValuesProperty);
		}

		private static Func<CollectionView, object> CreateSyncRootFunction()
		{
			ParameterExpression parameterExpression = System.Linq.Expressions.Expression.Parameter(typeof(CollectionView), typeof(CollectionView).Name);
			MemberExpression memberExpression = System.Linq.Expressions.Expression.Property(parameterExpression, "SyncRoot");
			ParameterExpression[] parameterExpressionArray = new ParameterExpression[1];
			parameterExpressionArray[0] = parameterExpression;
			return System.Linq.Expressions.Expression.Lambda<Func<CollectionView, object>>(memberExpression, parameterExpressionArray).Compile();
		}

		private static Action<CollectionView, NotifyCollectionChangedEventArgs> CreateValidateCollectionChangedAction()
		{
			ParameterExpression viewParameterExpression = System.Linq.Expressions.Expression.Parameter(typeof(CollectionView), typeof(CollectionView).Name);
			ParameterExpression argsParameterExpression = System.Linq.Expressions.Expression.Parameter(typeof(NotifyCollectionChangedEventArgs), typeof(NotifyCollectionChangedEventArgs).Name);
			System.Linq.Expressions.Expression[] expressionArray = new System.Linq.Expressions.Expression[1];
			expressionArray[0] = argsParameterExpression;
			MethodCallExpression methodCallExpression = System.Linq.Expressions.Expression.Call(viewParameterExpression, "ValidateCollectionChanged", Type.EmptyTypes, expressionArray);
			ParameterExpression[] parameterExpressionArray = new ParameterExpression[2];
			parameterExpressionArray[0] = viewParameterExpression;
			parameterExpressionArray[1] = argsParameterExpression;
			return System.Linq.Expressions.Expression.Lambda<Action<CollectionView, NotifyCollectionChangedEventArgs>>(methodCallExpression, parameterExpressionArray).Compile();
		}

		/// <summary>
		/// Descends through first children until it reaches a bottom-level group and returns that
		/// group's first item. Returns null if any group on the way is empty. FindOrCreateGroup
		/// uses the result as a group's sort key.
		/// </summary>
		private static object GetFirstItem(ItemGroup _Group)
		{
			if (_Group.Items.Count != 0)
			{
				if (_Group.IsBottomLevel)
				{
					return _Group.Items[0];
				}
				return ActiveGroupingCollectionView.GetFirstItem((ItemGroup)_Group.Items[0]);
			}
			return null;
		}

		/// <summary>
		/// Maps a StringComparison to the matching StringComparer for group-name equality. Ordinal
		/// and any unlisted value fall through to StringComparer.Ordinal.
		/// </summary>
		private static StringComparer SortCultureFor(StringComparison _Comparison)
		{
			switch (_Comparison)
			{
				case StringComparison.CurrentCulture:
				{
					return StringComparer.CurrentCulture;
				}
				case StringComparison.CurrentCultureIgnoreCase:
				{
					return StringComparer.CurrentCultureIgnoreCase;
				}
				case StringComparison.InvariantCulture:
				{
					return StringComparer.InvariantCulture;
				}
				case StringComparison.InvariantCultureIgnoreCase:
				{
					return StringComparer.InvariantCultureIgnoreCase;
				}
				case StringComparison.OrdinalIgnoreCase:
				{
					return StringComparer.OrdinalIgnoreCase;
				}
				default:
				{
					return StringComparer.Ordinal;
				}
			}
		}

		/// <summary>
		/// Detaches a wrapper from its leaf group and prunes groups left empty. A group's ItemCount
		/// counts all leaf items beneath it. Once a group still has items left, every ancestor is
		/// decremented by one and the walk stops. A group that becomes empty is removed from its
		/// parent on the next pass, or from the owner's rootGroups if it is top level. Example:
		/// leaf with count 1 under a parent with count 3, so the leaf empties, the parent drops it
		/// and becomes 2, and each higher ancestor loses 1.
		/// </summary>
		internal static void RemoveItemFromGroups(GroupedItem _Item)
		{
			ItemGroup group = _Item.Group;
			object child = _Item.Item;
			// Stops without adjusting any counts if the child is not found.
			while (group.GroupItems.Remove(child))
			{
				int count = group.ItemCount - 1;
				group.ItemCount = count;
				if (count != 0)
				{
					while ((group = group.Parent) != null)
					{
						group.ItemCount = group.ItemCount - 1;
					}
					break;
				}
				if (group.Parent == null)
				{
					group.Owner.rootGroups.Remove(group);
					break;
				}
				child = group;
				group = group.Parent;
			}
			// The sort comparer keeps cached values per item; they are released here.
			SortDescriptionComparer comparer = _Item.Group.Owner.childItemComparer as SortDescriptionComparer;
			if (comparer != null)
			{
				comparer.RemoveCachedValues(_Item.Item);
			}
			_Item.Group = null;
		}

		/// <summary>
		/// Wraps every source element that passes the filter, in source order, recording its source
		/// index. Bindings are made only when isGrouping is already set.
		/// </summary>
		private void LoadItems()
		{
			for (int i = 0; i < this.SourceCollection.Count; i++)
			{
				object item = this.SourceCollection[i];
				if (this.PassesFilter(item))
				{
					GroupedItem groupedItem = new GroupedItem();
					groupedItem.Index = i;
					groupedItem.Item = item;
					if (this.isGrouping)
					{
						this.BindGroupValues(groupedItem);
					}
					this.items.Add(groupedItem);
				}
			}
		}

		/// <summary>
		/// Registers the wrapper in items under a new source index, then stores that index on the
		/// wrapper. Move passes -1 to park a wrapper while its neighbours shift.
		/// </summary>
		private void UpdateItemIndex(GroupedItem _Item, int _Index)
		{
			this.items.InsertItemAt(_Item, _Index);
			_Item.Index = _Index;
		}

		private void ClearItems()
		{
			// Runs from the end so RemoveAt does not shift the positions still to visit. Each
			// binding is cleared before its wrapper is removed.
			for (int i = this.items.Count - 1; i != -1; i--)
			{
				ActiveGroupingCollectionView.ClearGroupValuesBinding(this.items[i]);
				this.items.RemoveAt(i);
			}
		}

		/// <summary>
		/// Adapts the active comparer to wrappers for sorting. It is referenced only by
		/// SetComparator, after childItemComparer has been set.
		/// </summary>
		private int CompareItems(GroupedItem _Item, GroupedItem _OtherItem)
		{
			return this.childItemComparer.Compare(_Item.Item, _OtherItem.Item);
		}

		/// <summary>
		/// Returns the sibling group whose name equals _Name under the level's comparer, or creates
		/// one; either way ItemCount rises by one for the item being filed. A new group is appended
		/// when _Append is set, no comparer is active or there are no siblings. Otherwise it goes
		/// before the first sibling whose first leaf item is not smaller than _Item. Example:
		/// siblings starting with 3 and 7 and item 5, so the new group is inserted at position 1.
		/// </summary>
		private ItemGroup FindOrCreateGroup(object _Name, int _Level, ObservableCollection<object> _ParentGroupItems, ItemGroup _ParentGroup, object _Item, bool _Append)
		{
			IEqualityComparer comparer = this.ComparerForGroupDescriptionAt(_Name, _Level);
			ItemGroup group;
			for (int i = 0; i < _ParentGroupItems.Count; i++)
			{
				group = (ItemGroup)_ParentGroupItems[i];
				if (comparer.Equals(group.Name, _Name))
				{
					group.ItemCount = group.ItemCount + 1;
					return group;
				}
			}
			group = new ItemGroup(_Name, _Level, this, _ParentGroup);
			if (_Append || this.childItemComparer == null || _ParentGroupItems.Count == 0)
			{
				_ParentGroupItems.Add(group);
			}
			else
			{
				bool inserted = false;
				for (int i = 0; i < _ParentGroupItems.Count; i++)
				{
					if (this.childItemComparer.Compare(_Item, ActiveGroupingCollectionView.GetFirstItem((ItemGroup)_ParentGroupItems[i])) <= 0)
					{
						_ParentGroupItems.Insert(i, group);
						inserted = true;
						break;
					}
				}
				if (!inserted)
				{
					_ParentGroupItems.Add(group);
				}
			}
			group.ItemCount = group.ItemCount + 1;
			return group;
		}

		/// <summary>
		/// String names compare using the StringComparison of the description at that level; other
		/// values use default object equality. The cast assumes a PropertyGroupDescription, which
		/// BindGroupValues enforces.
		/// </summary>
		private IEqualityComparer ComparerForGroupDescriptionAt(object _Value, int _GroupDescriptionIndex)
		{
			if (!(_Value is string))
			{
				return EqualityComparer<object>.Default;
			}
			return ActiveGroupingCollectionView.SortCultureFor(((PropertyGroupDescription)this.GroupDescriptions[_GroupDescriptionIndex]).StringComparison);
		}

		private void GroupDescriptionsChanged(object _Sender, NotifyCollectionChangedEventArgs _Args)
		{
			base.Refresh();
		}

		object System.Windows.Data.IMultiValueConverter.Convert(object[] _ItemProperties, Type _TargetType, object _Param, CultureInfo _Culture)
		{
			// Receives the bound property values of one item, one per group description, and
			// returns a copy of that array as the wrapper's group values.
			return _ItemProperties.Clone();
		}

		object[] System.Windows.Data.IMultiValueConverter.ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Places the item among a leaf group's members. It is appended when _Append is set, the
		/// group is empty or no comparer is active; otherwise it goes before the first member it is
		/// not greater than. The wrapper then remembers its group for RemoveItemFromGroups.
		/// </summary>
		private void AddToGroup(GroupedItem _Item, ItemGroup _Group, bool _Append)
		{
			if (_Group.GroupItems.Count == 0 || _Append || this.childItemComparer == null)
			{
				_Group.GroupItems.Add(_Item.Item);
			}
			else
			{
				bool inserted = false;
				for (int i = 0; i < _Group.GroupItems.Count; i++)
				{
					if (this.childItemComparer.Compare(_Item.Item, _Group.GroupItems[i]) <= 0)
					{
						_Group.GroupItems.Insert(i, _Item.Item);
						inserted = true;
						break;
					}
				}
				if (!inserted)
				{
					_Group.GroupItems.Add(_Item.Item);
				}
			}
			_Item.Group = _Group;
		}

		/// <summary>
		/// Linear insertion before the first item that is not smaller. Without a comparer the item
		/// goes before the first item that comes later in the source. Returns the view index used
		/// in the Add notification.
		/// </summary>
		private int InsertIntoItems(GroupedItem _Item)
		{
			// Example: view items 1, 4, 9 with a numeric comparer and new item 4, so the new item
			// is inserted at position 1, ahead of the equal one.
			if (this.childItemComparer != null)
			{
				for (int i = 0; i < this.items.Count; i++)
				{
					if (this.childItemComparer.Compare(_Item.Item, this.items[i].Item) <= 0)
					{
						this.items.Insert(i, _Item);
						return i;
					}
				}
			}
			else
			{
				// Example: source indices 0, 3, 6 in view and new index 4, so the item is inserted
				// at position 2.
				for (int i = 0; i < this.items.Count; i++)
				{
					if (this.items[i].Index > _Item.Index)
					{
						this.items.Insert(i, _Item);
						return i;
					}
				}
			}
			this.items.Add(_Item);
			return this.items.Count - 1;
		}

		private void RaisePropertyChanged(string _PropertyName)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// The source already contains the new element, so Count includes it. Wrappers at or after
		/// _Index first move up one source index; then the element is wrapped, placed by
		/// InsertIntoItems and grouped. Returns false when the filter rejects it, so no event is
		/// raised and currency is left alone.
		/// </summary>
		private bool OnSourceCollectionChanged_Add(int _Index, object _Item)
		{
			int index;
			lock (this.SyncRoot)
			{
				if (_Index != this.SourceCollection.Count - 1)
				{
					// Walks downward so each wrapper moves to i + 1 only after the one that was at
					// i + 1 has moved. Example: new Count 5 and insert at 2, so indices 3 and 2
					// become 4 and 3.
					for (int i = this.SourceCollection.Count - 2; i >= _Index; i--)
					{
						GroupedItem shiftedItem;
						if (this.items.TryGetItem(i, out shiftedItem))
						{
							this.UpdateItemIndex(shiftedItem, i + 1);
						}
					}
				}
				if (this.PassesFilter(_Item))
				{
					GroupedItem groupedItem = new GroupedItem();
					groupedItem.Index = _Index;
					groupedItem.Item = this.SourceCollection[_Index];
					index = this.InsertIntoItems(groupedItem);
					if (this.isGrouping)
					{
						this.BindGroupValues(groupedItem);
						this.RebuildGroupsFor(groupedItem, false);
					}
				}
				else
				{
					index = -1;
				}
			}
			if (index != -1)
			{
				// Raised outside the lock, with the view position rather than the source index.
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _Item, index));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Parks the moved wrapper at -1 and shifts the wrappers between the two source indices one
		/// step toward the old slot. The moved wrapper then gets its new index. Example: move from
		/// 1 to 3, so wrappers at 2 and 3 become 1 and 2 and the moved one becomes 3.
		/// </summary>
		private void OnSourceCollectionChanged_Move(int _NewIndex, int _OldIndex)
		{
			GroupedItem movedItem;
			int oldPosition = -1, newPosition = -1;
			lock (this.SyncRoot)
			{
				if (this.items.TryGetItem(_OldIndex, out movedItem))
				{
					this.UpdateItemIndex(movedItem, -1);
				}
				GroupedItem shiftedItem;
				if (_NewIndex > _OldIndex)
				{
					for (int i = _OldIndex + 1; i <= _NewIndex; i++)
					{
						if (this.items.TryGetItem(i, out shiftedItem))
						{
							this.UpdateItemIndex(shiftedItem, i - 1);
						}
					}
				}
				else
				{
					for (int i = _OldIndex - 1; i >= _NewIndex; i--)
					{
						if (this.items.TryGetItem(i, out shiftedItem))
						{
							this.UpdateItemIndex(shiftedItem, i + 1);
						}
					}
				}
				if (movedItem != null)
				{
					this.UpdateItemIndex(movedItem, _NewIndex);
					// Without a comparer the view follows the source order, so the item moves too.
					if (this.childItemComparer == null)
					{
						this.items.RemoveAt(oldPosition = this.items.IndexOf(movedItem));
						newPosition = this.InsertIntoItems(movedItem);
					}
				}
			}
			// With a comparer, or when the moved element was filtered out, both positions stay -1
			// and no Move is raised. Without a comparer, the item may land back at the same view
			// position, which also raises nothing.
			if (oldPosition != newPosition)
			{
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, movedItem.Item, newPosition, oldPosition));
			}
		}

		/// <summary>
		/// The source has already lost the element, so Count is the new count and the old last
		/// index equals Count. Unhooks the wrapper from its groups and from items, then pulls every
		/// later wrapper down one source index. Example: old count 5 and remove at 1, so new Count
		/// is 4 and indices 2 to 4 become 1 to 3.
		/// </summary>
		private bool OnSourceCollectionChanged_Remove(int _Index)
		{
			GroupedItem groupedItem;
			int index = -1;
			lock (this.SyncRoot)
			{
				if (this.items.TryGetItem(_Index, out groupedItem))
				{
					if (this.isGrouping)
					{
						ActiveGroupingCollectionView.ClearGroupValuesBinding(groupedItem);
						ActiveGroupingCollectionView.RemoveItemFromGroups(groupedItem);
					}
					index = this.items.IndexOf(groupedItem);
					this.items.RemoveAt(index);
				}
				// Skipped when the last element was removed, since nothing follows it.
				if (_Index != this.SourceCollection.Count)
				{
					for (int i = _Index + 1; i <= this.SourceCollection.Count; i++)
					{
						GroupedItem shiftedItem;
						if (this.items.TryGetItem(i, out shiftedItem))
						{
							this.UpdateItemIndex(shiftedItem, i - 1);
						}
					}
				}
			}
			if (index != -1)
			{
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, groupedItem.Item, index));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Four outcomes, by filter result and prior visibility. If the item passes and was
		/// visible, the wrapper keeps its identity and takes the new item. If it passes only, an
		/// Add is raised; if it was visible only, a Remove. If neither, it returns false with no
		/// event.
		/// </summary>
		private bool OnSourceCollectionChanged_Replace(int _Index, object _Item)
		{
			GroupedItem groupedItem;
			bool isInView = this.items.TryGetItem(_Index, out groupedItem);
			bool passesFilter = this.PassesFilter(_Item);
			NotifyCollectionChangedEventArgs args;
			int replacedIndex = -1, sortedIndex = -1;
			lock (this.SyncRoot)
			{
				if (passesFilter && isInView)
				{
					if (this.isGrouping)
					{
						ActiveGroupingCollectionView.ClearGroupValuesBinding(groupedItem);
						ActiveGroupingCollectionView.RemoveItemFromGroups(groupedItem);
					}
					object oldItem = groupedItem.Item;
					groupedItem.Item = _Item;
					sortedIndex = replacedIndex = this.items.IndexOf(groupedItem);
					// In a sorted view the new value is moved to its sorted position.
					if (this.childItemComparer != null)
					{
						this.items.RemoveAt(replacedIndex);
						sortedIndex = this.InsertIntoItems(groupedItem);
					}
					if (this.isGrouping)
					{
						this.BindGroupValues(groupedItem);
						this.RebuildGroupsFor(groupedItem, false);
					}
					// The Replace reports the old position. When a comparer moved the item, a Move
					// from replacedIndex to sortedIndex follows it.
					args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, _Item, oldItem, replacedIndex);
				}
				else if (passesFilter)
				{
					groupedItem = new GroupedItem();
					groupedItem.Item = _Item;
					groupedItem.Index = _Index;
					int index = this.InsertIntoItems(groupedItem);
					if (this.isGrouping)
					{
						this.BindGroupValues(groupedItem);
						this.RebuildGroupsFor(groupedItem, false);
					}
					args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _Item, index);
				}
				else if (isInView)
				{
					if (this.isGrouping)
					{
						ActiveGroupingCollectionView.ClearGroupValuesBinding(groupedItem);
						ActiveGroupingCollectionView.RemoveItemFromGroups(groupedItem);
					}
					int index = this.items.IndexOf(groupedItem);
					this.items.RemoveAt(index);
					args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, groupedItem.Item, index);
				}
				else
				{
					return false;
				}
			}
			this.OnCollectionChanged(args);
			if (sortedIndex != replacedIndex)
			{
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, _Item, sortedIndex, replacedIndex));
			}
			return true;
		}

		/// <summary>
		/// Builds one Binding per group description, each with the description's PropertyName as
		/// path and its Converter, and all with the item as source. These are combined in a
		/// MultiBinding whose converter is this view, targeting the wrapper's GroupValuesProperty.
		/// Any description that is not a PropertyGroupDescription throws.
		/// </summary>
		private void BindGroupValues(GroupedItem _Item)
		{
			MultiBinding multiBinding = new MultiBinding();
			multiBinding.Converter = this;
			for (int i = 0; i < this.groupDescriptions.Count; i++)
			{
				PropertyGroupDescription groupDescription = this.groupDescriptions[i] as PropertyGroupDescription;
				if (groupDescription == null)
				{
					throw new InvalidOperationException(string.Concat(this.GetType(), StringTable.ReadString(21338), typeof(PropertyGroupDescription)));
				}
				Collection<BindingBase> bindings = multiBinding.Bindings;
				Binding binding = new Binding(groupDescription.PropertyName);
				binding.Source = _Item.Item;
				binding.Converter = groupDescription.Converter;
				bindings.Add(binding);
			}
			BindingOperations.SetBinding(_Item, GroupedItem.GroupValuesProperty, multiBinding);
		}

		/// <summary>
		/// Moves the SortDescriptionsChanged subscription from the old collection to the new one;
		/// passing null only detaches.
		/// </summary>
		private void SetSortDescriptions(SortDescriptionCollection _SortDescriptions)
		{
			if (this.sortDescriptions != null)
			{
				((INotifyCollectionChanged)this.sortDescriptions).CollectionChanged -= new NotifyCollectionChangedEventHandler(this.SortDescriptionsChanged);
			}
			this.sortDescriptions = _SortDescriptions;
			if (this.sortDescriptions != null)
			{
				((INotifyCollectionChanged)this.sortDescriptions).CollectionChanged += new NotifyCollectionChangedEventHandler(this.SortDescriptionsChanged);
			}
		}

		private void SortDescriptionsChanged(object _Sender, NotifyCollectionChangedEventArgs _Args)
		{
			// Non-empty sort descriptions take precedence, so the custom comparer is dropped.
			// Clearing them leaves CustomSort unchanged.
			if (this.sortDescriptions.Count != 0)
			{
				this.customFlatSort = null;
			}
			base.Refresh();
		}

		/// <summary>
		/// Installs the comparer before sorting because CompareItems reads the field.
		/// </summary>
		private void SetComparator(IComparer _Comparer)
		{
			this.childItemComparer = _Comparer;
			this.items.Sort(new Comparison<GroupedItem>(this.CompareItems));
		}

		private void ValidateCollectionChanged(NotifyCollectionChangedEventArgs _Args)
		{
			ActiveGroupingCollectionView.ValidateCollectionChangedAction(this, _Args);
		}

		/// <summary>
		/// Yields the underlying items in view order, not the wrappers.
		/// </summary>
		protected override IEnumerator GetEnumerator()
		{
			foreach (GroupedItem item in this.items)
			{
				yield return item.Item;
			}
		}

		protected override void ProcessCollectionChanged(NotifyCollectionChangedEventArgs _Args)
		{
			// Reset cannot be patched incrementally and triggers a full refresh.
			if (_Args.Action == NotifyCollectionChangedAction.Reset)
			{
				base.Refresh();
				return;
			}
			this.ValidateCollectionChanged(_Args);
			bool changed = true;
			// Only the first element of NewItems is handled, so each event is treated as a
			// single-item change.
			switch (_Args.Action)
			{
				case NotifyCollectionChangedAction.Add:
				{
					changed = this.OnSourceCollectionChanged_Add(_Args.NewStartingIndex, _Args.NewItems[0]);
					break;
				}
				case NotifyCollectionChangedAction.Remove:
				{
					changed = this.OnSourceCollectionChanged_Remove(_Args.OldStartingIndex);
					break;
				}
				case NotifyCollectionChangedAction.Replace:
				{
					changed = this.OnSourceCollectionChanged_Replace(_Args.NewStartingIndex, _Args.NewItems[0]);
					break;
				}
				case NotifyCollectionChangedAction.Move:
				{
					this.OnSourceCollectionChanged_Move(_Args.NewStartingIndex, _Args.OldStartingIndex);
					break;
				}
			}
			// Keeps the current position if it is still in range, which re-syncs CurrentItem when
			// the item at that position changed. Otherwise currency moves before the first item.
			// Move always counts as a change.
			if (changed)
			{
				if (base.CurrentPosition >= 0 && base.CurrentPosition < this.Count)
				{
					this.MoveCurrentToPosition(this.CurrentPosition);
					return;
				}
				this.MoveCurrentToPosition(-1);
			}
		}

		/// <summary>
		/// Rebuilds the whole view. It clears wrappers and comparer, re-decides grouping and
		/// reloads in source order. Unless base.NeedsRefresh is set, it then sorts by the sort
		/// descriptions, or else by CustomSort. Groups are rebuilt in append mode because items are
		/// already in final order, so appending keeps groups and members in that order. Groups is
		/// raised when grouping turns on or off, followed by Reset and CurrentChanged.
		/// </summary>
		protected override void RefreshOverride()
		{
			lock (this.SyncRoot)
			{
				this.childItemComparer = null;
				this.ClearItems();
				bool wasGrouping = this.isGrouping;
				this.isGrouping = this.GroupDescriptions.Count > 0;
				this.LoadItems();
				if (!base.NeedsRefresh)
				{
					if (this.sortDescriptions != null && this.sortDescriptions.Count != 0)
					{
						this.SetComparator(new SortDescriptionComparer(this.sortDescriptions));
					}
					else if (this.CustomSort != null)
					{
						this.SetComparator(this.CustomSort);
					}
				}
				if (!this.isGrouping)
				{
					if (wasGrouping)
					{
						this.RaisePropertyChanged("Groups");
					}
					this.rootGroups.Clear();
				}
				else
				{
					this.rootGroups.Clear();
					for (int i = 0; i < this.items.Count; i++)
					{
						this.RebuildGroupsFor(this.items[i], true);
					}
					if (!wasGrouping)
					{
						this.RaisePropertyChanged("Groups");
					}
				}
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
				this.OnCurrentChanged();
			}
		}

		/// <summary>
		/// Looks up the item's first source index and reports whether that index has a visible
		/// wrapper, so filtered-out items give false.
		/// </summary>
		public override bool Contains(object _Item)
		{
			int index = this.SourceCollection.IndexOf(_Item);
			if (index != -1)
			{
				return this.items.ContainsIndex(index);
			}
			return false;
		}

		public override object GetItemAt(int _Index)
		{
			return this.items[_Index].Item;
		}

		/// <summary>
		/// Files a wrapper into the group tree, one level per entry of GroupValues. A null value
		/// becomes DependencyProperty.UnsetValue as the group name. Each level's group is found or
		/// created under the previous one, and the item is placed once a bottom-level group is
		/// reached. Every group on the path gains one in ItemCount.
		/// </summary>
		internal void RebuildGroupsFor(GroupedItem _Item, bool _Append)
		{
			ItemGroup parentGroup = null;
			for (int level = 0; level < _Item.GroupValues.Length; level++)
			{
				object groupName = _Item.GroupValues[level];
				if (groupName == null)
				{
					groupName = DependencyProperty.UnsetValue;
				}
				ObservableCollection<object> parentGroupItems;
				if (parentGroup == null)
				{
					parentGroupItems = this.rootGroups;
				}
				else
				{
					parentGroupItems = parentGroup.GroupItems;
				}
				ItemGroup group = this.FindOrCreateGroup(groupName, level, parentGroupItems, parentGroup, _Item.Item, _Append);
				if (group.IsBottomLevel)
				{
					this.AddToGroup(_Item, group, _Append);
				}
				else
				{
					parentGroup = group;
				}
			}
		}

		/// <summary>
		/// Linear search with object.Equals in view order. Returns the view position of the first
		/// match, or -1.
		/// </summary>
		public override int IndexOf(object _Item)
		{
			for (int i = 0; i < this.items.Count; i++)
			{
				if (object.Equals(this.items[i].Item, _Item))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Accepts -1 (before first) through Count (after last); anything else throws. It acts only
		/// when the position changes or the current item is out of sync, and only if
		/// OKToChangeCurrent allows it. The before and after flags are captured first so their
		/// notifications fire only when they flip; two more property notifications always follow.
		/// </summary>
		public override bool MoveCurrentToPosition(int _Position)
		{
			if (_Position < -1 || _Position > this.Count)
			{
				throw new ArgumentOutOfRangeException(StringTable.ReadString(21424));
			}
			if (_Position != base.CurrentPosition || !base.IsCurrentInSync)
			{
				if (base.OKToChangeCurrent())
				{
					bool isCurrentAfterLast = this.IsCurrentAfterLast;
					bool isCurrentBeforeFirst = this.IsCurrentBeforeFirst;
					if (_Position < 0)
					{
						base.SetCurrent(null, -1);
					}
					else if (_Position >= this.Count)
					{
						base.SetCurrent(null, this.Count);
					}
					else
					{
						base.SetCurrent(this.GetItemAt(_Position), _Position);
					}
					this.OnCurrentChanged();
					if (this.IsCurrentAfterLast != isCurrentAfterLast)
					{
						this.RaisePropertyChanged(StringTable.ReadString(21443));
					}
					if (this.IsCurrentBeforeFirst != isCurrentBeforeFirst)
					{
						this.RaisePropertyChanged(StringTable.ReadString(21480));
					}
					this.RaisePropertyChanged(StringTable.ReadString(21521));
					this.RaisePropertyChanged(StringTable.ReadString(21552));
				}
			}
			// Reports whether the resulting current position lies on an item, whether or not it
			// changed.
			return this.IsCurrentInView;
		}
	}
}
