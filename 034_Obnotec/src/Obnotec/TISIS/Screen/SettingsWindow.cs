// The screen's settings dialog (App, settings request): the language and the extranet user of the
// view model's settings.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Screen
{
    public class SettingsWindow : TISISWindow
    {
        private MainViewModel m_ViewModel;

        public SettingsWindow()
        {
            StackPanel panel = new StackPanel() { Margin = new Thickness(10) };
            panel.Children.Add(new Label() { Content = "Language (LCID)" });
            panel.Children.Add(CreateTextBox("General.LCID"));
            panel.Children.Add(new Label() { Content = "Extranet user" });
            panel.Children.Add(CreateTextBox("ExtranetEntry.ExtranetUsername"));
            Content = panel;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        public MainViewModel ViewModel
        {
            get { return m_ViewModel; }
            set
            {
                m_ViewModel = value;
                DataContext = value.Settings;
            }
        }

        private static TextBox CreateTextBox(string _Path)
        {
            TextBox textBox = new TextBox() { MinWidth = 200 };
            textBox.SetBinding(TextBox.TextProperty, new Binding(_Path));
            return textBox;
        }
    }
}
