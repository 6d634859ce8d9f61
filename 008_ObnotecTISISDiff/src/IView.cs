/*
 * Contract for a view driven by MainViewModel, which receives that view model in Initialize. A
 * view exposes its control, menu bar, label and icons, its top or bottom alignment, its main-menu
 * visibility, its sub-views and the diff type it shows. It is shown, hidden, saved and closed
 * through these members.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISISDiff.Converters;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff
{
    public enum EnumViewAlignment
    {
        Top = 0x00,
        Bottom = 0x01,
    }


    public interface IView : IDisposable
    {
        #region Properties

        string Label { get; }
        
        UserControl View { get; }

        UserControl MenuBar { get; }

        void Show();

        void Hide();

        ImageSource Image { get; }

        ImageSource ImageSelected { get; }

        EnumViewAlignment Alignment { get; }

        bool VisibleInMainMenu { get; set; }

        void Initialize(MainViewModel _MainViewModel);

        ObservableCollection<IView> SubViews { get; }

        bool IsChildExpanded { get; }

        bool IsSelected { get; set; }

        bool IsClosable { get; }

        bool Close();

        void Save();

        EnumTypeDiff DiffType { get; }

        #endregion
    }
}
