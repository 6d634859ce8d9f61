/*
 * Picks the machine-type data template for a library item from its "MachineType" tag, returning
 * null when the value is no LibraryItem or has no such tag.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class LibraryItemToMachineTypeImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Library.Data.LibraryItem)
            {
                Library.Data.TagCollection tags = (value as Library.Data.LibraryItem).Tags;
                // Only the first tag in that category counts.
                var mt = tags.FirstOrDefault(t => t.Category.Equals("MachineType"));
                if (mt != null)
                {
                    // The tag name must match an enum member or Enum.Parse throws; the resource
                    // key is "EnumMachineTypeDataTemplate" followed by the enum member name.
                    var machineType = (DNCLib.EnumMachineType)Enum.Parse(typeof(DNCLib.EnumMachineType), mt.Name);
                    return App.Current.FindResource("EnumMachineTypeDataTemplate" + machineType);
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
