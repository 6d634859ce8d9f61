// Members the import-catalogue window (ImportCatalogWindow.xaml.cs) calls that stand nowhere: the
// keyboard set-up of the window (the on-screen keyboard shows when an input field takes the focus), the
// keyboard options it opens on F1 (the keyboard modes), and the compare view's check, once loaded, of the
// choices made on a machine with a revolver.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Keyboard.Common;
using Obnotec.TISIS.Keyboard.ExternalInterface;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    public partial class ImportCatalogCompareView
    {
        /// <summary>
        /// Once the view is loaded on a machine with a revolver tool system, every chosen side is
        /// tested again, so no incompatible pair of chosen articles stays selected.
        /// </summary>
        public void CheckForColorRevolver(object _Sender, RoutedEventArgs _E)
        {
            if (ToolSystems == null || ToolArticleSynchronizers == null
                || !ToolSystems.Any(_S => _S.Toolsystem != null && _S.Toolsystem.Type == EnumToolSystemType.Revolver))
            {
                return;
            }
            foreach (ToolArticleSynchronizer l_Synchronizer in ToolArticleSynchronizers.ToList())
            {
                if (l_Synchronizer.ModifyingActual != EnumToolSynchronizerState.None)
                {
                    TestCompatibility(l_Synchronizer);
                }
            }
        }
    }

    internal static class ImportCatalogKeyboard
    {
        extension(Window _Window)
        {
            /// <summary>
            /// Sets the window up for the on-screen keyboard: the keyboard is shown when an input field
            /// of <paramref name="_Target"/> takes the keyboard focus.
            /// </summary>
            public void InitializeForKeyboard(Window _Target)
            {
                _Target.AddHandler(UIElement.GotKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(OnGotKeyboardFocus), true);
            }

            /// <summary>Opens the keyboard options over the window: the mode chosen is given to the keyboard.</summary>
            public void ShowKeyboardOptionsWindow()
            {
                ListBox l_Modes = new ListBox { ItemsSource = Enum.GetValues(typeof(EnumKeyboardMode)) };
                Window l_Options = new Window
                {
                    Owner = _Window,
                    Content = l_Modes,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    ResizeMode = ResizeMode.NoResize,
                };
                l_Modes.SelectionChanged += (_S, _A) =>
                {
                    if (l_Modes.SelectedItem is EnumKeyboardMode l_Mode)
                    {
                        KeyboardManager.InstanceOf().SetKeyboardMode(l_Mode);
                        l_Options.Close();
                    }
                };
                l_Options.ShowDialog();
            }
        }

        private static void OnGotKeyboardFocus(object _Sender, KeyboardFocusChangedEventArgs _E)
        {
            if (_E.NewFocus is TextBox)
            {
                KeyboardManager.InstanceOf().SetKeyboardState(EnumKeyboardState.SHOW);
            }
        }
    }
}
