// What the sub-program views call: the input dialog for a new sub-program number,
// the main window, the macro path visibility, the document type image and the right window
// commands, written from their calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    internal static class Dialogs
    {
        /// <summary>A dialog asking the user for one line of text.</summary>
        internal static class DialogInput
        {
            /// <summary>Asks the question; the text typed (the default to start with), or null when cancelled.</summary>
            public static string Show(Window _Owner, string _Title, string _Question, string _Default)
            {
                var lWindow = new Window
                {
                    Title = _Title,
                    Owner = _Owner,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStartupLocation = _Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                    ResizeMode = ResizeMode.NoResize
                };
                var lPanel = new StackPanel { Margin = new Thickness(10) };
                lPanel.Children.Add(new TextBlock { Text = _Question, Margin = new Thickness(0, 0, 0, 6) });
                var lInput = new TextBox { Text = _Default ?? string.Empty, MinWidth = 200 };
                lPanel.Children.Add(lInput);
                var lButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
                var lOk = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(0, 0, 5, 0) };
                lOk.Click += (_S, _E) => lWindow.DialogResult = true;
                lButtons.Children.Add(lOk);
                lButtons.Children.Add(new Button { Content = "Cancel", IsCancel = true, Width = 80 });
                lPanel.Children.Add(lButtons);
                lWindow.Content = lPanel;
                lWindow.Loaded += (_S, _E) => { lInput.Focus(); lInput.SelectAll(); };
                return lWindow.ShowDialog() == true ? lInput.Text : null;
            }
        }
    }

    internal static class DialogInputExtensions
    {
        /// <summary>The text is empty or made of digits only (null is neither).</summary>
        public static bool IsNumericOrEmpty(this string _Text)
        {
            return _Text != null && _Text.All(char.IsDigit);
        }
    }

    /// <summary>Which sub-programs show their macro path (all do until hidden).</summary>
    public static class MacroPathVisibilityManager
    {
        private static readonly HashSet<int> s_Hidden = new HashSet<int>();

        /// <summary>Whether the macro path of the sub-program is shown.</summary>
        public static bool GetIsMacroPathVisible(int _Number)
        {
            return !s_Hidden.Contains(_Number);
        }

        /// <summary>Shows or hides the macro path of the sub-program.</summary>
        public static void SetIsMacroPathVisible(int _Number, bool _Visible)
        {
            if (_Visible)
                s_Hidden.Remove(_Number);
            else
                s_Hidden.Add(_Number);
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>The application's main window (null before it is shown).</summary>
        public static MainWindow Instance => Application.Current?.MainWindow as MainWindow;

        /// <summary>The window itself, as the owner of dialogs.</summary>
        public Window Window => this;
    }
}

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    /// <summary>The window commands shown on the right of a document view's title bar.</summary>
    public class RightWindowCommands : MahApps.Metro.Controls.WindowCommands
    {
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The kind of a document and the image its tab shows.</summary>
    public sealed class DocumentTypeInfo
    {
        public DocumentTypeInfo(string _ImageName)
        {
            ImageName = _ImageName;
        }

        /// <summary>Pack URI of the image of the document kind.</summary>
        public string ImageName { get; }
    }

    public partial class SubProgramEditorDocument
    {
        private static readonly DocumentTypeInfo s_DocumentType = new DocumentTypeInfo("pack://application:,,,/Obnotec.TISIS;component/images/doc.ico");

        /// <summary>The kind of the document: a sub-program.</summary>
        public DocumentTypeInfo DocumentType => s_DocumentType;
    }
}
