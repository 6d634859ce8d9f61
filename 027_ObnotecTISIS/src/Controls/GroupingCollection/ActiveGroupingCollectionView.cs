using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.GroupingCollection
{
	/// <summary>
	/// An ICollectionView that supports arbitrary, multilevel grouping
	/// </summary>
	public sealed class ActiveGroupingCollectionView : CollectionView, IMultiValueConverter
	{
		#region Constructors

		/// <summary>Creates and initializes an instance of ActiveGroupingCollectionView.</summary>
		/// <param name="_Collection">The collection to wrap into an ActiveGroupingCollectionView view.</param>
		public ActiveGroupingCollectionView(IList _Collection)
			: base(_Collection)
		{
			m_GroupDescriptions = new ObservableCollection<GroupDescription>();
			m_GroupDescriptions.CollectionChanged += _GroupDescriptions_CollectionChanged;
			m_Groups = new ObservableCollection<object>();
			m_ReadOnlyGroups = new ReadOnlyObservableCollection<object>(m_Groups);

			m_Items = new FastGroupingList();
			Initialize(); // Add all new items
		}

		#endregion

		#region Definitions

		/// <summary>
		/// Compiled once per type so every later change avoids reflection; the delegate calls the
		/// non-public ValidateCollectionChangedEventArgs of CollectionView, and building it throws
		/// when the class loads if that member cannot be found.
		/// </summary>
		static readonly Action<CollectionView, NotifyCollectionChangedEventArgs> s_VectorChanging = _CreateVectorChangingInvoker();
		static readonly Func<CollectionView, object> s_SyncRootGetter = _CreateSyncRootGetter();

		#endregion

		#region Settings

		#endregion

		#region Fields

		internal readonly FastGroupingList m_Items;
		bool m_Grouping;
		IComparer m_CustomSort;
		IComparer m_LiveCustomSort;
		readonly ObservableCollection<GroupDescription> m_GroupDescriptions;
		readonly ObservableCollection<object> m_Groups;
		readonly ReadOnlyObservableCollection<object> m_ReadOnlyGroups;
		SortDescriptionCollection m_SortDescriptions;

		#endregion

		#region Properties

		bool IsCurrentInView
		{
			get
			{
				return this.CurrentPosition >= 0 && this.CurrentPosition <= this.Count - 1;
			}
		}

		/// <summary>Retrieves the source collection as an IList.</summary>
		IList SourceCollection
		{
			get
			{
				return (IList)base.SourceCollection;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the collection view can group the items in its view.
		/// </summary>
		/// <value>Always true. An <see cref="ActiveGroupingCollectionView"/> supports grouping.</value>
		public override bool CanGroup
		{
			get { return true; }
		}
		
		/// <summary>
		/// Gets a value that indicates whether the collection view can sort the items in its view.
		/// </summary>
		/// <value>Always true. An <see cref="ActiveGroupingCollectionView"/> supports sorting.</value>
		public override bool CanSort
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the number of items in the collection after filtering.
		/// </summary>
		public override int Count
		{
			get { return this.m_Items.Count; }
		}

		/// <summary>
		/// Gets or sets an instance of a custom class that implements the <see cref="IComparer"/> interface.
		/// The items in the <see cref="ActiveGroupingCollectionView"/> are sorted with the custom sorting mechanism.
		/// If both SortDescriptions and a CustomSort are used, the CustomSort is ignored.
		/// </summary>
		/// <value>An instance of a custom class that implements the <see cref="IComparer"/> interface.</value>
		public IComparer CustomSort
		{
			get
			{
				return this.m_CustomSort;
			}
			set
			{
				// Setting CustomSort detaches and drops the sort descriptions, so the two never
				// apply at the same time.
				this.m_CustomSort = value;
				this._SetSortDescriptions(null);
				this.RefreshOrDefer();
			}
		}

		public override ObservableCollection<GroupDescription> GroupDescriptions
		{
			get { return this.m_GroupDescriptions; }
		}

		public override ReadOnlyObservableCollection<object> Groups
		{
			get
			{
				// Groups is null while no group descriptions are set, as bindings expect from a
				// view that is not grouping.
				if (this.m_Grouping)
					return this.m_ReadOnlyGroups;
				return null;
			}
		}

		/// <summary>Gets a value that indicates whether the resulting (filtered) view is empty.</summary>
		public override bool IsEmpty
		{
			get { return this.m_Items.Count == 0; }
		}

		/// <summary>
		/// Gets a collection of <see cref="SortDescription"/> structures that describes how the items in the collection are sorted in the view.
		/// </summary>
		/// <value>A collection of <see cref="SortDescription"/> structures that describe how the items in the collection are sorted in the view.</value>
		public override SortDescriptionCollection SortDescriptions
		{
			get
			{
				if (this.m_SortDescriptions == null)
					this._SetSortDescriptions(new SortDescriptionCollection());
				return this.m_SortDescriptions;
			}
		}

		internal object SyncRoot
		{
			get { return s_SyncRootGetter(this); }
		}

		#endregion

		#region Methods

		#region Static

		static void _ClearGroupBinding(GroupingCollectionViewItem _Item)
		{
			BindingOperations.ClearBinding(_Item, GroupingCollectionViewItem.GroupProperty);
		}

		/// <summary>
		/// Reads CollectionView's non-public SyncRoot through a compiled expression, so the locks
		/// here use the same object the base class locks on.
		/// </summary>
		static Func<CollectionView, object> _CreateSyncRootGetter()
		{
			ParameterExpression view = Expression.Parameter(typeof(CollectionView), typeof(CollectionView).Name);
			return Expression.Lambda<Func<CollectionView, object>>(
				Expression.Property(view, "SyncRoot"),
				view).Compile();
		}

		/// <summary>
		/// Builds a delegate around the base class's non-public argument validation so change
		/// events from the source are checked the same way CollectionView checks them before this
		/// view applies them.
		/// </summary>
		static Action<CollectionView, NotifyCollectionChangedEventArgs> _CreateVectorChangingInvoker()
		{
			ParameterExpression view = Expression.Parameter(typeof(CollectionView), typeof(CollectionView).Name);
			ParameterExpression args = Expression.Parameter(typeof(NotifyCollectionChangedEventArgs), typeof(NotifyCollectionChangedEventArgs).Name);
			return Expression.Lambda<Action<CollectionView, NotifyCollectionChangedEventArgs>>(
				Expression.Call(view, "ValidateCollectionChangedEventArgs", Type.EmptyTypes, args),
				view,
				args).Compile();
		}

		/// <summary>
		/// Returns the first item of the bottom level below the given group.
		/// </summary>
		static object _GetStart(VectorGroup _Group)
		{
			if (_Group.Items.Count != 0)
			{
				if (_Group.IsBottomLevel)
					return _Group.Items[0];
				return _GetStart((VectorGroup)_Group.Items[0]);
			}
			return null;
		}

		static StringComparer _GetStringComparer(StringComparison _Comparison)
		{
			switch (_Comparison)
			{
				case StringComparison.CurrentCulture: return StringComparer.CurrentCulture;
				case StringComparison.CurrentCultureIgnoreCase: return StringComparer.CurrentCultureIgnoreCase;
				case StringComparison.InvariantCulture: return StringComparer.InvariantCulture;
				case StringComparison.InvariantCultureIgnoreCase: return StringComparer.InvariantCultureIgnoreCase;
				case StringComparison.OrdinalIgnoreCase: return StringComparer.OrdinalIgnoreCase;
				default: return StringComparer.Ordinal;
			}
		}

		/// <summary>
		/// Walks up from the item's bottom group: each group emptied by the removal is taken out of
		/// its parent, and the loop repeats with that group as the item to remove. A root group
		/// that empties leaves Groups. Once a group stays non-empty, every ancestor above it loses
		/// one from its count, since each count covers all items beneath it.
		/// </summary>
		internal static void _Remove_GroupingItem(GroupingCollectionViewItem _Item)
		{
			VectorGroup viewItemGroup = _Item.Group;
			object item = _Item.SourceCollectionItem;
			bool decrementParents = false;
			// Only removes while the object is still found; if it is missing, no counts are
			// decremented and the item is just detached from its group.
			while (viewItemGroup.InternalItems.Remove(item))
			{
				if (--viewItemGroup.InternalItemCount == 0)
				{
					// Remove empty group
					var parentGroup = viewItemGroup.ParentGroup;
					if (parentGroup == null)
					{
						// Remove Root group
						var removed = viewItemGroup.CollectionView.m_Groups.Remove(viewItemGroup);
						break;
					}
					item = viewItemGroup;
					viewItemGroup = parentGroup;
				}
				else
				{
					decrementParents = true;
					break;
				}
			}
			if (decrementParents)
				while ((viewItemGroup = viewItemGroup.ParentGroup) != null)
					viewItemGroup.InternalItemCount--;
			// A SortDescriptionComparer is told the item left its group, so whatever it holds for
			// that item does not outlive the removal.
			var comparer = _Item.Group.CollectionView.m_LiveCustomSort as SortDescriptionComparer;
			if (comparer != null)
				comparer.OnGroupItemChanged(_Item.SourceCollectionItem);
			// Clearing Group after the walk; the walk above reads the group through this property,
			// so this must come last.
			_Item.Group = null;
		}

		#endregion

		#region Public

		object IMultiValueConverter.Convert(object[] _Values, Type _targetType, object _Parameter, CultureInfo _Culture)
		{
			// A copy is returned so the array handed to the binding is never the one WPF reuses
			// for its next conversion.
			return _Values.Clone();
		}

		object[] IMultiValueConverter.ConvertBack(object _Value, Type[] _targetTypes, object _Parameter, CultureInfo _Culture)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Determines whether the specified item belongs to the collection.
		/// </summary>
		/// <param name="_Item">The item to locate in the collection.</param>
		/// <returns>If the item exists in the collection, true; otherwise, false.</returns>
		public override bool Contains(object _Item)
		{
			// Membership is checked through the source index, so for duplicate entries only the
			// first occurrence in the source is tested.
			int index = this.SourceCollection.IndexOf(_Item);
			if (index != -1)
				return this.m_Items.Contains(index);
			return false;
		}

		/// <summary>
		/// Returns the item in the ActiveGroupingCollectionView at a particular index position (after filtering).
		/// </summary>
		/// <param name="_Index">The index position of the item to retrieve.</param>
		/// <returns>The requested item.</returns>
		public override object GetItemAt(int _Index)
		{
			return this.m_Items[_Index].SourceCollectionItem;
		}

		/// <summary>
		/// Retrieves the zero-based index position of the specified item after filtering and sorting have been applied in the view.
		/// </summary>
		/// <param name="_Item">The object whose position in the collection is requested.</param>
		/// <returns>The zero-based index position of the Item parameter within the collection.</returns>
		public override int IndexOf(object _Item)
		{
			for (int i = 0; i < this.m_Items.Count; i++)
			{
				if (object.Equals(this.m_Items[i].SourceCollectionItem, _Item))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Attempts to make the item with the specified position the CurrentItem. A return value indicates whether the operation succeeded.
		/// </summary>
		/// <param name="_Position">The index of the item to set as the CurrentItem.</param>
		/// <returns>True if  the resulting CurrentItem is an item within the view; otherwise, false. It can return false if, for instance, _Position is out of range of items in the view.</returns>
		public override bool MoveCurrentToPosition(int _Position)
		{
			// Count itself is allowed and means after the last item; -1 means before the first.
			if (_Position < -1 || _Position > this.Count)
				throw new ArgumentOutOfRangeException("_Position");

			// Setting the same position again still proceeds when current is out of sync, which is
			// how a refresh after a change rebinds the current item.
			if (_Position != this.CurrentPosition || !this.IsCurrentInSync)
			{
				if (this.OKToChangeCurrent())
				{
					bool oldIsCurrentAfterLast = this.IsCurrentAfterLast;
					bool oldIsCurrentBeforeFirst = this.IsCurrentBeforeFirst;
					if (_Position < 0)
						this.SetCurrent(null, -1);
					else if (_Position >= this.Count)
						this.SetCurrent(null, this.Count);
					else
						this.SetCurrent(this.GetItemAt(_Position), _Position);
					this.OnCurrentChanged();
					if (this.IsCurrentAfterLast != oldIsCurrentAfterLast)
						this._ChangeNotification("IsCurrentAfterLast");
					if (this.IsCurrentBeforeFirst != oldIsCurrentBeforeFirst)
						this._ChangeNotification("IsCurrentBeforeFirst");
					this._ChangeNotification("CurrentItem");
					this._ChangeNotification("CurrentPosition");
				}
			}
			return this.IsCurrentInView;
		}
               
		#endregion

		#region Event handlers

		void _GroupDescriptions_CollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _Args)
		{
			this.RefreshOrDefer();
		}

		void _SortDescriptions_CollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _Args)
		{
			// Adding any sort description clears CustomSort; an emptied collection leaves
			// CustomSort null rather than restoring it.
			if (this.m_SortDescriptions.Count > 0)
				this.m_CustomSort = null;
			this.RefreshOrDefer();
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Returns an enumerator that iterates over the collection.
		/// </summary>
		/// <returns>An enumerator that iterates across the collection.</returns>
		protected override IEnumerator GetEnumerator()
		{
			foreach (GroupingCollectionViewItem item in this.m_Items)
				yield return item.SourceCollectionItem;
		}

		/// <summary>
		/// Processes collection changes
		/// </summary>
		/// <param name="_Args">The <see cref="NotifyCollectionChangedEventArgs"/> object passed to the System.Collections.Specialized.INotifyCollectionChanged.CollectionChanged event.</param>
		protected override void ProcessCollectionChanged(NotifyCollectionChangedEventArgs _Args)
		{
			if (_Args.Action == NotifyCollectionChangedAction.Reset)
			{
				this.RefreshOrDefer();
				return;
			}
			// Reset skips validation and rebuilds everything; all other actions are validated
			// first, and only their first new item is used.
			this.OnVectorChanging(_Args);

			object oldCurrentItem = this.CurrentItem;
			bool oldIsCurrentAfterLast = this.IsCurrentAfterLast;
			bool oldIsCurrentBeforeFirst = this.IsCurrentBeforeFirst;
			int oldCurrentPosition = this.CurrentPosition;

			bool refreshCurrent = false;
			switch (_Args.Action)
			{
				case NotifyCollectionChangedAction.Add: refreshCurrent = _Add_Items(_Args.NewStartingIndex, _Args.NewItems[0]); break;
				case NotifyCollectionChangedAction.Remove: refreshCurrent = _Remove_Items(_Args.OldStartingIndex); break;
				case NotifyCollectionChangedAction.Replace: refreshCurrent = _Replace_Items(_Args.NewStartingIndex, _Args.NewItems[0]); break;

				case NotifyCollectionChangedAction.Move:
					{
						this._MoveItems(_Args.NewStartingIndex, _Args.OldStartingIndex);
						break;
					}
			}
			if (refreshCurrent)
			{
				// After a change, current keeps its numeric position and CurrentItem is re-read
				// from that index; a position that has run past the end becomes -1.
				if (this.CurrentPosition >= -1 && this.CurrentPosition < this.Count)
					this.MoveCurrentToPosition(this.CurrentPosition);
				else
					this.MoveCurrentToPosition(-1);
			}
		}

		/// <summary>
		/// Re-creates the view.
		/// </summary>
		protected override void RefreshOverride()
		{
			lock (this.SyncRoot)
			{
				this.m_LiveCustomSort = null;
				// The old items lose their group bindings before the rebuild, so a binding cannot
				// update a view item that has been dropped.
				this._CreateResetArguments();
				bool oldGrouping = this.m_Grouping;
				this.m_Grouping = this.m_GroupDescriptions.Count > 0;
				// Items are rebuilt in source order first, then sorted as a whole, and grouped
				// after that, so groups can be appended in sorted order without searching.
				this.Initialize();
				// Sort descriptions take precedence; CustomSort is used only when there are
				// none.
				if (this.m_SortDescriptions != null && this.m_SortDescriptions.Count > 0)
					this._SetLiveCustomSort(new SortDescriptionComparer(this.m_SortDescriptions));
				else if (this.CustomSort != null)
					this._SetLiveCustomSort(this.CustomSort);

				if (this.m_Grouping == false)
				{
					if (oldGrouping)
						this._ChangeNotification("Groups");
					this.m_Groups.Clear();
				}
				else
				{
					this.m_Groups.Clear();
					for (int i = 0; i < this.m_Items.Count; i++)
						this._CollectGroups(this.m_Items[i], true);
					if (oldGrouping == false)
						this._ChangeNotification("Groups");
				}

				this.MoveCurrentToFirst();
			}
		}

		#endregion

		#region Internal

		/// <summary>
		/// Finds the parent group for the given item and adds the item to the collection
		/// </summary>
		/// <param name="_Item">The group value of the item at the given level.</param>
		/// <param name="_Level">The group level of the current child group. Always starts with 0.</param>
		/// <param name="_Container">The collection to search or to add to.</param>
		/// <param name="_ParentGroup">The group the child group and item will be added to. If the group is not found, a new group will be created and added to this parent group.</param>
		/// <param name="_SortedItem">The item used to find the sorted position of a new group.</param>
		/// <param name="_Sorting">True when the items are processed in already sorted order; a new group is then appended.</param>
		/// <returns>The VectorGroup the item was added to. The item itself can then be inserted or added into the VectorGroup.InternalItems collection.</returns>
		VectorGroup _GetParentGroupAndInsertGroups(object _Item, int _Level, ObservableCollection<object> _Container, VectorGroup _ParentGroup, object _SortedItem, bool _Sorting)
		{
			// Strings compare with the StringComparison of this level's PropertyGroupDescription,
			// so with an ignore-case setting "abc" and "ABC" share one group; other values use
			// default equality.
			IEqualityComparer comparer = this._GetEqualityComparer(_Item, _Level);
			VectorGroup viewItemGroup;
			for (int i = 0; i < _Container.Count; i++)
			{
				// Find the parent VectorGroup of the new group VectorGroups.
				bool insertGroup = comparer.Equals((viewItemGroup = (VectorGroup)_Container[i]).Name, _Item);
				if (insertGroup)
				{
					// The count of a found group rises by one for the item now being placed
					// beneath it.
					viewItemGroup.InternalItemCount++;
					return viewItemGroup;
				}
			}

			viewItemGroup = new VectorGroup(
						_Item,
						_Level,
						this,
						_ParentGroup);

			// Find the index to insert the new group or add it at the end
			if (_Sorting || this.m_LiveCustomSort == null || _Container.Count == 0)
				_Container.Add(viewItemGroup);
			else
			{
				bool inserted = false;
				// Find the VectorGroup before which the new VectorGroup should be inserted. Expensive.
				for (int i = 0; i < _Container.Count; i++)
				{
					// Compare returns a positive value when the new item sorts after the group's
					// first item; any other result (0 or a negative value) inserts here. With
					// first items 3, 7, 9 and a new item 8, the group goes in before 9.
					if (this.m_LiveCustomSort.Compare(_SortedItem, _GetStart((VectorGroup)_Container[i])) <= 0)
					{
						_Container.Insert(i, viewItemGroup);
						inserted = true;
						break;
					}
				}
				if (inserted == false)
					_Container.Add((object)viewItemGroup);
			}
			viewItemGroup.InternalItemCount++;
			return viewItemGroup;
		}

		/// <summary>
		/// Builds the group hierarchy for an item and inserts the item into its bottom level group
		/// </summary>
		/// <param name="_Item">The new item to build the group hierachy for</param>
		/// <param name="_Sorting">True when the items are processed in already sorted order.</param>
		internal void _CollectGroups(GroupingCollectionViewItem _Item, bool _Sorting)
		{
			VectorGroup parentGroup = null;

			for (int level = 0; level < _Item.MultiValueBindingValues.Length; level++)
			{
				object data = _Item.MultiValueBindingValues[level];

				// A null group value becomes UnsetValue, so all items with a null value share one
				// group and the group's Name is never null.
				if (data == null)
					data = DependencyProperty.UnsetValue;

				VectorGroup group = this._GetParentGroupAndInsertGroups(data, level, parentGroup != null ? parentGroup.InternalItems : this.m_Groups, parentGroup, _Item.SourceCollectionItem, _Sorting);

				// Stops at the bottom level group, where the item itself is placed; on upper
				// levels the found group becomes the container for the next level.
				if (group.IsBottomLevel)
					this._InsertNewItem(_Item, group, _Sorting);
				else
					parentGroup = group;
			}
		}

		#endregion

		#region Private

		void Initialize()
		{
			for (int index = 0; index < SourceCollection.Count; index++)
			{
				object item = SourceCollection[index];
				if (PassesFilter(item))
				{
					GroupingCollectionViewItem container = new GroupingCollectionViewItem()
					{
						SourceCollectionIndex = index,
						SourceCollectionItem = item,
					};
					if (this.m_Grouping)
						this._SetupBinding(container);
					this.m_Items.Add(container);
				}
			}
		}

		void OnVectorChanging(NotifyCollectionChangedEventArgs _Args)
		{
			s_VectorChanging(this, _Args);
		}

		int _CompareViewItem(GroupingCollectionViewItem _Item1, GroupingCollectionViewItem _Item2)
		{
			return m_LiveCustomSort.Compare(_Item1.SourceCollectionItem, _Item2.SourceCollectionItem);
		}

		/// <summary>
		/// Strips the bindings from all items and removes all items from the ItemsSource.
		/// </summary>
		void _CreateResetArguments()
		{
			for (int i = this.m_Items.Count - 1; i != -1; i--)
			{
				_ClearGroupBinding(this.m_Items[i]);
				this.m_Items.RemoveAt(i);
			}
		}

		/// <summary>
		/// Updates the list's index lookup before the item's own value, and the list is given the
		/// item first, likely so it can find the entry under its old index.
		/// </summary>
		void _SetSourceCollectionIndex(GroupingCollectionViewItem _Item, int _Index)
		{
			this.m_Items.SetSourceCollectionIndex(_Item, _Index);
			_Item.SourceCollectionIndex = _Index;
		}

		IEqualityComparer _GetEqualityComparer(object _Value, int _Level)
		{
			if (_Value is string)
				return _GetStringComparer(((PropertyGroupDescription)this.m_GroupDescriptions[_Level]).StringComparison);
			else return EqualityComparer<object>.Default;
		}

		int _Add_GroupingItem(GroupingCollectionViewItem _Item)
		{
			if (m_LiveCustomSort != null)
				for (int i = 0; i < m_Items.Count; i++)
				{
					// Same "not greater" rule as group placement: the new item goes before the
					// first item it does not sort after, so it lands ahead of existing equal items.
					if (m_LiveCustomSort.Compare(_Item.SourceCollectionItem, m_Items[i].SourceCollectionItem) <= 0)
					{
						m_Items.Insert(i, _Item);
						return i;
					}
				}
			else
				for (int i = 0; i < m_Items.Count; i++)
				{
					if (m_Items[i].SourceCollectionIndex > _Item.SourceCollectionIndex)
					{
						m_Items.Insert(i, _Item);
						return i;
					}
				}
			m_Items.Add(_Item);
			return m_Items.Count - 1;
		}

		void _ChangeNotification(string _PropertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Adds a single item to the source collection and inserts into the ItemsSource
		/// </summary>
		/// <param name="_Index">The index of the item being added</param>
		/// <param name="_Item">The new item to add to the collection</param>
		bool _Add_Items(int _Index, object _Item)
		{
			int startingIndex = -1;
			lock (SyncRoot)
			{
				// An add at the end shifts nothing. Otherwise every tracked index from the old
				// last position down to _Index moves up by one, walking from the top so no two
				// items share an index during the shift. Adding at 2 into 5 entries moves 3 to 4,
				// then 2 to 3.
				if (_Index != SourceCollection.Count - 1)
					for (int indexSpacer = this.SourceCollection.Count - 2; indexSpacer >= _Index; indexSpacer--)
					{
						GroupingCollectionViewItem item;
						if (m_Items.TryGetBySourceCollectionIndex(indexSpacer, out item))
							_SetSourceCollectionIndex(item, indexSpacer + 1);
					}
				if (PassesFilter(_Item))
				{
					GroupingCollectionViewItem newItem = new GroupingCollectionViewItem() { SourceCollectionIndex = _Index };
					// Reads the value back from the source rather than from the event, because a
					// wrapper or converter can make the stored value differ from the one that was
					// passed in.
					newItem.SourceCollectionItem = SourceCollection[_Index]; // Accomodate converters and wrappers
					GroupingCollectionViewItem item = newItem;
					startingIndex = _Add_GroupingItem(newItem);
					if (m_Grouping)
					{
						_SetupBinding(item);
						_CollectGroups(item, false);
					}
				}
			}
			if (startingIndex != -1)
			{
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Add,
					_Item,
					startingIndex));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves an item in the collection and into the ItemsSource
		/// </summary>
		/// <param name="_InsertingIndex">The new index location to move the item to</param>
		/// <param name="_MovingIndex">The current index of the item to be moved</param>
		void _MoveItems(int _InsertingIndex, int _MovingIndex)
		{
			object movedItem = null;
			int oldIndex = -1, newIndex = -1;
			lock (SyncRoot)
			{
				GroupingCollectionViewItem item2src;
				if (m_Items.TryGetBySourceCollectionIndex(_MovingIndex, out item2src))
					_SetSourceCollectionIndex(item2src, -1);
				// -1 in order not to cause conflicts
				GroupingCollectionViewItem item;
				// Moving from 1 to 4 shifts indices 2 to 4 down by one; moving from 4 to 1 shifts
				// indices 3 down to 1 up by one.
				if (_InsertingIndex > _MovingIndex)
				{
					for (int i = _MovingIndex + 1; i <= _InsertingIndex; i++)
					{
						if (m_Items.TryGetBySourceCollectionIndex(i, out item))
							_SetSourceCollectionIndex(item, i - 1);
					}
				}
				else
				{
					for (int i = _MovingIndex - 1; i >= _InsertingIndex; i--)
					{
						if (m_Items.TryGetBySourceCollectionIndex(i, out item))
							_SetSourceCollectionIndex(item, i + 1);
					}
				}
				if (item2src != null)
					_SetSourceCollectionIndex(item2src, _InsertingIndex);
				if (item2src != null && m_LiveCustomSort == null)
				{
					movedItem = item2src.SourceCollectionItem;
					m_Items.RemoveAt(oldIndex = m_Items.IndexOf(item2src));
					newIndex = _Add_GroupingItem(item2src);
				}
			}
			if (oldIndex != newIndex)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Move,
					movedItem,
					newIndex,
					oldIndex));
		}

		/// <summary>
		/// Removes an item in an collection and from the ItemsSource
		/// </summary>
		/// <param name="_Index">The index of the item being removed</param>
		bool _Remove_Items(int _Index)
		{
			GroupingCollectionViewItem item = null;
			int index = -1;
			lock (SyncRoot)
			{
				if (m_Items.TryGetBySourceCollectionIndex(_Index, out item))
				{
					if (m_Grouping)
					{
						_ClearGroupBinding(item);
						_Remove_GroupingItem(item);
					}
					// The view position is read before removal so the Remove notification carries
					// the index the item had in the view.
					m_Items.RemoveAt(index = m_Items.IndexOf(item));
				}
				// The source has already lost the entry, so indices from _Index + 1 up to the old
				// count each move down by one.
				if (_Index != SourceCollection.Count)
					for (int i = _Index + 1; i <= SourceCollection.Count; i++)
					{
						GroupingCollectionViewItem item2src;
						if (m_Items.TryGetBySourceCollectionIndex(i, out item2src))
							_SetSourceCollectionIndex(item2src, (i - 1));
					}
			}
			if (index != -1)
			{
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Remove,
					item.SourceCollectionItem,
					index));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removes and insert a new item to the source collection and ItemsSource insterting the new item at the existing index
		/// </summary>
		/// <param name="_Index">The index of the item being replaced</param>
		/// <param name="_Item">The new item</param>
		bool _Replace_Items(int _Index, object _Item)
		{
			GroupingCollectionViewItem item;
			// The lookup and the filter test run before the lock is taken.
			bool found = m_Items.TryGetBySourceCollectionIndex(_Index, out item);
			bool filtered = PassesFilter(_Item);
			NotifyCollectionChangedEventArgs notification = null;
			int replacedIndex = -1, sortedIndex = -1;
			lock (SyncRoot)
			{
				// Four cases: still visible (regroup in place and Replace), newly visible (Add),
				// no longer visible (Remove), or never visible, which raises nothing and reports
				// false.
				if (filtered && found)
				{
					if (m_Grouping)
					{
						_ClearGroupBinding(item);
						_Remove_GroupingItem(item);
					}
					object oldItem = item.SourceCollectionItem;
					sortedIndex = replacedIndex = m_Items.IndexOf(item);
					// The view item is kept and only its source object is swapped; in a sorted
					// view it is then moved to its sorted position.
					item.SourceCollectionItem = _Item; // Accomodate wrappers
					if (m_LiveCustomSort != null)
					{
						m_Items.RemoveAt(replacedIndex);
						sortedIndex = _Add_GroupingItem(item);
					}
					if (m_Grouping)
					{
						_SetupBinding(item);
						_CollectGroups(item, false);
					}
					notification = new NotifyCollectionChangedEventArgs(
						NotifyCollectionChangedAction.Replace,
						_Item,
						oldItem,
						replacedIndex);
				}
				else if (filtered)
				{
					var item2 = new GroupingCollectionViewItem { SourceCollectionItem = _Item, SourceCollectionIndex = _Index };
					item = item2;
					var indexOfItem = _Add_GroupingItem(item2);
					if (m_Grouping)
					{
						_SetupBinding(item);
						_CollectGroups(item, false);
					}
					notification = new NotifyCollectionChangedEventArgs(
						NotifyCollectionChangedAction.Add,
						_Item,
						indexOfItem);
				}
				else if (found)
				{
					if (m_Grouping)
					{
						_ClearGroupBinding(item);
						_Remove_GroupingItem(item);
					}
					var indexOfItem = m_Items.IndexOf(item);
					m_Items.RemoveAt(indexOfItem);
					notification = new NotifyCollectionChangedEventArgs(
						NotifyCollectionChangedAction.Remove,
						item.SourceCollectionItem,
						indexOfItem);
				}
				else
					return false;
			}
			OnCollectionChanged(notification);
			if (sortedIndex != replacedIndex)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Move,
					_Item,
					sortedIndex,
					replacedIndex));
			return true;
		}

		/// <summary>
		/// Binds the GroupDescriptions to an item by replacing its string path for a MultiBindings
		/// </summary>
		/// <param name="_Item">The item the MultiBinding will be created for</param>
		void _SetupBinding(GroupingCollectionViewItem _Item)
		{
			// Need to use MultiBinding to catch all PropertyChanges (standard NotifyProperty changes, INotifyCollectionChanged, and DependencyObject PropertyChanges)
			MultiBinding multiBinding = new MultiBinding() { Converter = this};
			// For each of the GroupDescription paths, convert it to an individual binding then add them to the multibinding
			for (int i = 0; i < m_GroupDescriptions.Count; i++)
			{
				PropertyGroupDescription groupDescription = m_GroupDescriptions[i] as PropertyGroupDescription;
				// Only PropertyGroupDescription can be turned into a binding path; any other kind
				// throws here, during a refresh or a live add.
				if (groupDescription == null)
					throw new NotSupportedException(string.Format(Culture, "{0}s are not supported. Only {0}s are applicable on this collection.", typeof(PropertyGroupDescription)));
				multiBinding.Bindings.Add(new Binding(groupDescription.PropertyName) { Source = _Item.SourceCollectionItem, Converter = groupDescription.Converter });
			}
			// Bind the Group property of the item to the MultiBinding
			BindingExpressionBase expression = BindingOperations.SetBinding(_Item, GroupingCollectionViewItem.GroupProperty, multiBinding);
		}

		void _SetSortDescriptions(SortDescriptionCollection _SortDescriptions)
		{
			if (this.m_SortDescriptions != null)
				((INotifyCollectionChanged)this.m_SortDescriptions).CollectionChanged -= _SortDescriptions_CollectionChanged;
			if ((this.m_SortDescriptions = _SortDescriptions) != null)
				((INotifyCollectionChanged)this.m_SortDescriptions).CollectionChanged += _SortDescriptions_CollectionChanged;
		}

		void _SetLiveCustomSort(IComparer compare)
		{
			m_LiveCustomSort = compare;
			m_Items.Sort(_CompareViewItem);
		}

		void _InsertNewItem(GroupingCollectionViewItem _Item, VectorGroup _ParentGroup, bool _Sorting)
		{
			// Sorting is only done when grouping is enabled
			if (_Sorting || m_LiveCustomSort == null || _ParentGroup.InternalItems.Count == 0)
				_ParentGroup.InternalItems.Add(_Item.SourceCollectionItem);
			else
			{
				bool insertGroup = false;
				// Find the ViewItem before which the new ViewItem should be inserted
				for (int i = 0; i < _ParentGroup.InternalItems.Count; i++)
				{
					if (this.m_LiveCustomSort.Compare(_Item.SourceCollectionItem, _ParentGroup.InternalItems[i]) <= 0)
					{
						_ParentGroup.InternalItems.Insert(i, _Item.SourceCollectionItem);
						insertGroup = true;
						break;
					}
				}
				// or add it to the end
				if (insertGroup == false)
					_ParentGroup.InternalItems.Add(_Item.SourceCollectionItem);
			}
			_Item.Group = _ParentGroup;
		}

		#endregion

		#endregion
	}
}
