/*
 * Markup extensions that bind a property directly to the application's default settings object in
 * two-way mode, so edits in the UI are written back to the setting.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace ArticleEditor.Extensions.Binding
{
    public class VisibilitySettingBindingExtension : SettingBindingExtension
    {
        public VisibilitySettingBindingExtension()
            : base()
        {
            // BooleanToVisibilityConverter maps true to Visible and false to Collapsed, so a bool
            // setting can drive visibility.
            this.Converter = new BooleanToVisibilityConverter();
        }
        public VisibilitySettingBindingExtension(String path)
            : base(path)
        {
            this.Converter = new BooleanToVisibilityConverter();
        }
    }
    public class SettingBindingExtension : System.Windows.Data.Binding
    {
        public SettingBindingExtension()
            : base()
        {
            this.Source = ArticleEditor.Properties.Settings.Default;
            this.Mode = BindingMode.TwoWay;
        }

        public SettingBindingExtension(String path)
            : base(path)
        {
            this.Source = ArticleEditor.Properties.Settings.Default;
            this.Mode = BindingMode.TwoWay;
        }
    }
}
