/*
 * Extends the properties registered by the base wrapper with a TextBlock's Text, registered after
 * the base ones.
 */
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Controls.Common
{
    public class TextBlockSettingsUpdateWrapper : SettingsUpdateWrapper
    {
        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(TextBlock.TextProperty);
        }
    }
}
