using Obnotec.TISIS.Library;

namespace Obnotec.TISIS.Controls.Library
{
	/// <summary>
	/// The names under which the library views (ToolLibraryView, OperationLibraryView) call the
	/// group's members: Refresh (RefreshItems), Storage (LibraryStorage), IsWriteable and AddMode
	/// (IsModifiable: items may be dropped into the group), AssignItem (InitializeForGroup).
	/// </summary>
	public partial class LibraryItemGroup<T>
	{
		public LibraryStorage Storage              { get { return LibraryStorage; } }

		public bool           IsWriteable          { get { return IsModifiable; } }

		public bool           AddMode              { get { return IsModifiable; } }

		public void Refresh()
		{
			RefreshItems();
		}

		public void AssignItem(TISIS.Library.Data.LibraryItem _Item)
		{
			InitializeForGroup(_Item);
		}

		/// <summary>A new item may be put into the group when the group is modifiable.</summary>
		public bool CanAdd(TISIS.Library.Data.LibraryItem _Item)
		{
			return IsModifiable;
		}

		/// <summary>
		/// Makes an item one of the group's (its initializer sets the group's tags); the group lists
		/// it once the item is added to the library.
		/// </summary>
		public void Add(TISIS.Library.Data.LibraryItem _Item)
		{
			InitializeForGroup(_Item);
		}
	}
}
