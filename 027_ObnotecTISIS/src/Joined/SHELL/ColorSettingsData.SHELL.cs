// The colour editors build their entries with `new ColorSettingsData(label, binding[, boldBinding])`:
// the same work as the declared Create overloads.
using System.Windows.Data;

namespace Obnotec.TISIS.Settings.Data
{
    public partial class ColorSettingsData
    {
        public ColorSettingsData(string _Label, Binding _Binding)
            : this(_Label)
        {
            BindingOperations.SetBinding(this, ColorProperty, _Binding);
        }

        public ColorSettingsData(string _Label, Binding _ColorBinding, Binding _BoldBinding)
            : this(_Label, _ColorBinding)
        {
            BindingOperations.SetBinding(this, IsBoldProperty, _BoldBinding);
        }
    }
}
