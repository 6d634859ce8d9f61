/*
 * Declares the contract a view implements: a disposable unit with a label, its content, menu bar
 * and context controls, main-menu images and colours, an alignment, left and right window commands
 * and flyouts, show, hide and close calls, keyboard shortcut handling, and child views held in an
 * observable collection. EnumViewAlignment gives the placements a view can report.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MahApps.Metro.Controls;

namespace Obnotec.TISIS
{
    public enum EnumViewAlignment
    {
        Top = 0,
        Bottom = 1,
        Left = 2,
        Right = 3,
        /// <summary>
        /// LEFT and left share Left's value 2, while Botton and RIGHT share Bottom's and Right's
        /// values, so comparisons cannot tell these aliases apart and ToString may print any of the
        /// shared names.
        /// </summary>
        LEFT = Left,
        Last = 4,
        Machine = 5,
        Content = 6,
        Monitoring = 7,
        Center = 8, ChildView = 9, DOCUMENTS = 10, Default = 11, Document = 12, Horizontal = 13, Middle = 14, UP = 15, Vertical = 16,
        Botton = Bottom,
        left = Left,
        RIGHT = Right,
        Dms = 17,
    }

    public interface IView : IDisposable
    {
        string Label { get; }

        UserControl View { get; }

        UserControl MenuBar { get; }

        UserControl ViewControlContext { get; }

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

        WindowCommands LeftWindowCommands { get; }

        WindowCommands RightWindowCommands { get; }

        FlyoutsControl Flyouts { get; }

        Brush MainMenuSelectedColor { get; }

        Brush MainMenuColor { get; }

        void ProcessKeyboardShortcut(KeyEventArgs _EventArgs);

        bool IsLiteView { get; }
    }
}
