// User settings the part editor reads (size of the part images).
namespace Obnotec.TISIS.Properties
{
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public double PartImageSizeX
        {
            get { return ((double)(this["PartImageSizeX"])); }
            set { this["PartImageSizeX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        public double PartImageSizeY
        {
            get { return ((double)(this["PartImageSizeY"])); }
            set { this["PartImageSizeY"] = value; }
        }
    }
}
