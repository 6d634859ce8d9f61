// The settings sections bind their events when built
// (LANBENORSettings: BindEvents()): a change inside a sub-section (a property that is itself a
// SettingBase) is raised as a change of that property of this section.
using System.ComponentModel;
using System.Reflection;

namespace Obnotec.TISIS.Common.Settings
{
    public abstract partial class SettingBase
    {
        protected void BindEvents()
        {
            foreach (PropertyInfo l_Property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!typeof(SettingBase).IsAssignableFrom(l_Property.PropertyType) || l_Property.GetIndexParameters().Length != 0 || !l_Property.CanRead)
                {
                    continue;
                }
                SettingBase l_Section = l_Property.GetValue(this) as SettingBase;
                if (l_Section != null && l_Section != this)
                {
                    string l_Name = l_Property.Name;
                    l_Section.PropertyChanged += (_Sender, _E) => OnPropertyChanged(l_Name);
                }
            }
        }
    }
}
