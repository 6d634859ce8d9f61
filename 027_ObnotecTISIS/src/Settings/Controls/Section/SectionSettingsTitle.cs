/*
 * A GroupBox used as a titled section in the settings screens. The constructor applies the section
 * style, margin and foreground, then reads the column width and title font size from the
 * application resources, keeping the defaults where a resource is missing. When the template is
 * applied and no Header has been given, a small-caps TextBlock is built from Text as the header.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Settings.Controls.Section
{
    public class SectionSettingsTitle : GroupBox
    {
        private double titleFontSize;
        private String text;

        public SectionSettingsTitle()
            : base()
        {
            Style = Application.Current.Resources[Resource.SECTION] as Style;

            Margin = new Thickness(Obnotec.TISIS.Settings.Core.Constants.MARGIN);

            Foreground = new SolidColorBrush(Core.Constants.FOREGROUND);

            ApplyDefaultTheme();
        }

        private void ApplyDefaultTheme()
        {
            object col = Application.Current.Resources[Resource.COLUMN];

            double width;

            // The resource is parsed in the current culture, so "320" gives a width of 320; if it
            // is missing or cannot be parsed, Width is left unset.
            if (col != null && double.TryParse(col.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out width))
            {
                this.Width = width;
            }

            // The constant is the fallback, and a parsable TITLE_FONT_SIZE resource replaces it.
            titleFontSize = Core.Constants.TITLE_FONT_SIZE;
            
            object  titleFontSizeObject = Application.Current.Resources[Resource.TITLE_FONT_SIZE];

            double fSize;

            if(titleFontSizeObject != null && double.TryParse(titleFontSizeObject.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out fSize))
            {
                titleFontSize = fSize;
            }
        }

        public String Text
        {
            get { return text; }
            // Text is read only in OnApplyTemplate, so a value set after the template is applied
            // does not change the header.
            set { text = value; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // An explicit Header takes precedence, and an empty Text produces no header.
            if (this.Header == null && !String.IsNullOrEmpty(this.Text))
            {
                TextBlock txt = new TextBlock();

                txt.Text = Text;

                txt.FontSize = titleFontSize;

                txt.Typography.Capitals = FontCapitals.SmallCaps;

                this.Header = txt;
            }
        }
    }
}
