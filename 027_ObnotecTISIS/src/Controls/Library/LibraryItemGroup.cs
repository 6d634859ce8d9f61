/*
 * Keeps a named, filtered view of a generic library's items, ordered by their Position value. The
 * constructor stores the library, the predicate and the settings, builds the first view, and then
 * subscribes to the library's item collection so that any add, remove or move rebuilds the view.
 * Each rebuild passes every library item to the predicate, together with this group, and publishes
 * the items it accepts as a new Items collection. Call Dispose to remove the subscription, or the
 * library's event keeps the group alive and refreshing.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Controls.Library
{
	/// <summary>
	/// Argument passed to a group's filter predicate: the candidate item and the group asking, so
	/// one predicate can decide differently for each group.
	/// </summary>
	public class LibraryFilterArgs<T>
	{
		public TISIS.Library.Data.LibraryItem Item                                    { get; set; } = null;
		public LibraryItemGroup<T>            ItemGroup                               { get; set; } = null;
	}

	public partial class LibraryItemGroup<T> : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// The fields must be assigned before RefreshItems runs, because the first rebuild reads
		/// both _Library and _Filter.
		/// </summary>
		public LibraryItemGroup(string                               _GroupName            ,
		                        LibraryStorage                       _Storage              ,
		                        Library<T>                           _Library              ,
		                        Predicate<LibraryFilterArgs<T>>      _Filter               ,
		                        Action<TISIS.Library.Data.LibraryItem, LibraryItemGroup<T>> _GroupInitializer = null,
		                        bool                                 _IsModifiable         = true)
		{
			GroupName             = _GroupName                          ;
			this._Library         = _Library                            ;
			this._Filter          = _Filter                             ;
			IsModifiable          = _IsModifiable                       ;
			this._GroupInitializer = _GroupInitializer                  ;
			LibraryStorage        = _Storage                            ;

			// RefreshItems below replaces this collection straight away, so this empty one is only
			// seen by handlers attached during construction.
			Items                 = new ObservableCollection<TISIS.Library.Data.LibraryItem>();
			RefreshItems()                                              ;
			// The subscription is made after the first refresh, so the initial build is never
			// repeated by this handler; Dispose removes it again.
			this._Library.Items.CollectionChanged += LibraryOnCollectionChanged;
		}

		/// <summary>
		/// Lets a caller prepare an item for membership in this group, for example before it is
		/// added to the library; without an initializer this does nothing.
		/// </summary>
		public void InitializeForGroup(TISIS.Library.Data.LibraryItem _Item)
		{
			_GroupInitializer?.Invoke(_Item, this);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public string                            GroupName               { get { return _GroupName                                                                                          ; }
		                                                                   set { _GroupName                                                                                = value ; OnPropertyChanged("GroupName"            ); } }
		public LibraryStorage                    LibraryStorage          { get { return _Storage                                                                                            ; }
		                                                                   set { _Storage                                                                                  = value ; OnPropertyChanged("LibraryStorage"       ); } }
		public bool                              IsModifiable            { get { return _IsModifiable                                                                                       ; }
		                                                                   set { _IsModifiable                                                                             = value ; OnPropertyChanged("IsModifiable"         ); } }
		public ObservableCollection<TISIS.Library.Data.LibraryItem> Items                   { get { return _Items                                                                                              ; }
		                                                                   set { _Items                                                                                    = value ; OnPropertyChanged("Items"                ); } }
		public TISIS.Library.Data.LibraryItem              SelectedItem            { get { return _SelectedItem                                                                                       ; }
		                                                                   set { _SelectedItem                                                                             = value ; OnPropertyChanged("SelectedItem"         ); } }

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		   {
		   PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		   }

		void LibraryOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _Args)
		{
			RefreshItems();
		}

		/// <summary>
		/// Rebuilds the view from scratch rather than patching it, so the result depends only on
		/// the library's current contents and the predicate.
		/// </summary>
		public void RefreshItems()
		{
			ObservableCollection<TISIS.Library.Data.LibraryItem> items = new ObservableCollection<TISIS.Library.Data.LibraryItem>();
			// OrderBy is stable: items with positions 3, 1, 1, 2 come out as 1, 1, 2, 3, with the
			// two 1s kept in library order, before filtering.
			foreach(TISIS.Library.Data.LibraryItem item in _Library.Items.OrderBy(_Entry => _Entry.Position))
			{
				if (Filter(item))
				{
					items.Add(item);
				}
				}
			// Listeners see a PropertyChanged for Items rather than collection change events, so a
			// reference to the old collection stays stale; SelectedItem is left as it was, even if
			// that item was dropped.
			Items = items;
		}

		/// <summary>
		/// Wraps the item and this group in a fresh argument object for each call and returns the
		/// predicate's answer unchanged.
		/// </summary>
		public bool Filter(TISIS.Library.Data.LibraryItem _Item)
		{
			bool result = _Filter(new LibraryFilterArgs<T>() { Item = _Item,
			                                                   ItemGroup = this});
			return result;
		}

		public void Dispose()
		{
			_Library.Items.CollectionChanged -= LibraryOnCollectionChanged;
		}

		private string                 _GroupName = null;
		private Library<T>             _Library;
		private Predicate<LibraryFilterArgs<T>>            _Filter      = null;
		private ObservableCollection<TISIS.Library.Data.LibraryItem> _Items       = null;
		private bool                   _IsModifiable = true;
		private Action<TISIS.Library.Data.LibraryItem, LibraryItemGroup<T>>    _GroupInitializer;
		private LibraryStorage         _Storage;
		private TISIS.Library.Data.LibraryItem             _SelectedItem = null;
	}
}
