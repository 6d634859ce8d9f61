using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Controls.Library
{
    /// <summary>
    /// The filters the library views hand their item groups (LibraryItemGroup): an item is shown by
    /// its storage, its machine type and unit tags (LibraryItem.LIBRARY_ITEM_TAG_MACHINE_TYPE /
    /// _UNIT, or the "MachineType" / "Unit" names the views write) and the search text.
    /// </summary>
    internal static class LibraryItemFilters
    {
        internal static string TagValue(LibraryItem _Item, string _Name, string _OtherName)
        {
            string l_Value = _Item.Tags[_Name];
            return string.IsNullOrEmpty(l_Value) ? _Item.Tags[_OtherName] : l_Value;
        }

        /// <summary>The item's machine type tag names one of the machines (or the item has no machine tag).</summary>
        internal static bool MatchesMachines(LibraryItem _Item, IList<EnumMachineType> _Machines)
        {
            string l_Value = TagValue(_Item, LibraryItem.LIBRARY_ITEM_TAG_MACHINE_TYPE, "MachineType");
            EnumMachineType l_Type;
            if (string.IsNullOrEmpty(l_Value) || _Machines == null || !Enum.TryParse(l_Value, out l_Type))
            {
                return true;
            }
            return _Machines.Contains(l_Type);
        }

        /// <summary>The item's unit tag is the unit (or the item has no unit tag).</summary>
        internal static bool MatchesUnit(LibraryItem _Item, EnumUnit _Unit)
        {
            string l_Value = TagValue(_Item, LibraryItem.LIBRARY_ITEM_TAG_UNIT, "Unit");
            EnumUnit l_Unit;
            if (string.IsNullOrEmpty(l_Value) || !Enum.TryParse(l_Value, out l_Unit))
            {
                return true;
            }
            return l_Unit == _Unit;
        }

        /// <summary>The item's title or description holds the search text (case ignored); an empty text holds nothing.</summary>
        internal static bool MatchesSearch(LibraryItem _Item, string _SearchText)
        {
            if (string.IsNullOrEmpty(_SearchText))
            {
                return false;
            }
            return (_Item.Title ?? string.Empty).IndexOf(_SearchText, StringComparison.OrdinalIgnoreCase) >= 0
                || (_Item.Description ?? string.Empty).IndexOf(_SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>The item's machine type tag is missing or names no machine type.</summary>
        internal static bool HasInvalidMachine(LibraryItem _Item)
        {
            EnumMachineType l_Type;
            return !Enum.TryParse(TagValue(_Item, LibraryItem.LIBRARY_ITEM_TAG_MACHINE_TYPE, "MachineType"), out l_Type);
        }
    }

    public partial class ToolLibraryView
    {
        /// <summary>A storage group shows its storage's tools of the selected machines and unit.</summary>
        private bool LibraryFilter(LibraryFilterArgs<LibraryTool> _Args)
        {
            return _Args.Item.LibraryStorage == _Args.ItemGroup.LibraryStorage
                && LibraryItemFilters.MatchesMachines(_Args.Item, this.SelectedMachines)
                && LibraryItemFilters.MatchesUnit(_Args.Item, this.UnitFilter);
        }

        /// <summary>The search group shows the tools of the selected machines and unit that hold the search text.</summary>
        private bool SearchFilter(LibraryFilterArgs<LibraryTool> _Args)
        {
            return LibraryItemFilters.MatchesSearch(_Args.Item, this.SearchText)
                && LibraryItemFilters.MatchesMachines(_Args.Item, this.SelectedMachines)
                && LibraryItemFilters.MatchesUnit(_Args.Item, this.UnitFilter);
        }
    }

    public partial class OperationLibraryView
    {
        /// <summary>The invalid group shows the operations whose machine type is missing or unknown.</summary>
        private bool FilterUnvalidOperations(LibraryFilterArgs<LibraryOperation> _Args)
        {
            return LibraryItemFilters.HasInvalidMachine(_Args.Item);
        }

        /// <summary>A storage group shows its storage's valid operations of the selected machines and unit.</summary>
        private bool FilterStorageOperations(LibraryFilterArgs<LibraryOperation> _Args)
        {
            return _Args.Item.LibraryStorage == _Args.ItemGroup.LibraryStorage
                && !LibraryItemFilters.HasInvalidMachine(_Args.Item)
                && LibraryItemFilters.MatchesMachines(_Args.Item, this.SelectedMachines)
                && LibraryItemFilters.MatchesUnit(_Args.Item, this.UnitFilter);
        }

        /// <summary>The search group shows the operations of the selected machines and unit that hold the search text.</summary>
        private bool FilterSearchOperations(LibraryFilterArgs<LibraryOperation> _Args)
        {
            return LibraryItemFilters.MatchesSearch(_Args.Item, this.SearchText)
                && LibraryItemFilters.MatchesMachines(_Args.Item, this.SelectedMachines)
                && LibraryItemFilters.MatchesUnit(_Args.Item, this.UnitFilter);
        }
    }
}
