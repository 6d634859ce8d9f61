/*
 * Adds a shape's Fill to the properties registered by the base wrapper, after the base
 * registration has run.
 */
using System.Windows.Shapes;

namespace TISIS.i40.Controls.Common
{
    public class RectangleSettingsUpdateWrapper : SettingsUpdateWrapper
    {
        protected override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty(Shape.FillProperty);
        }
    }
}
