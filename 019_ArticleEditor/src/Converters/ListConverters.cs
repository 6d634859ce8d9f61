using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ArticleEditor.ViewModels;

namespace ArticleEditor.Converters
{
    /// <summary>
    /// Shows an element while its value is there: Visible for a value (all values of a multi
    /// binding), Collapsed for null or an unset value.
    /// </summary>
    public class VisibilityPopup : IValueConverter, IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value != DependencyProperty.UnsetValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.All(e => e != null && e != DependencyProperty.UnsetValue) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The name shown for a tool holder: its text, or an empty string without one.
    /// </summary>
    public class ToolHolderName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Whether a tool holder was deleted, i.e. its package is no longer in the list of its holders:
    /// as a Visibility (Visible when deleted) or as a bool; the parameter "Inverted" inverts it.
    /// </summary>
    public class WasDeleted : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ToolHolderViewModel toolHolderViewModel = value as ToolHolderViewModel;
            bool wasDeleted = toolHolderViewModel?.ToolHoldersViewModel?.SupportPackages != null
                && !toolHolderViewModel.ToolHoldersViewModel.SupportPackages.Contains(toolHolderViewModel.SupportPackage);
            if (string.Equals(parameter as string, "Inverted"))
                wasDeleted = !wasDeleted;
            if (targetType == typeof(Visibility))
                return wasDeleted ? Visibility.Visible : Visibility.Collapsed;
            return wasDeleted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The image of an image file path, read like the tool system images (file URI); null without
    /// a path.
    /// </summary>
    public class ToolHolderViewModelToPath : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string path = value as string;
            if (string.IsNullOrEmpty(path))
                return null;
            return new BitmapImage(new Uri(@"File://" + path));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
