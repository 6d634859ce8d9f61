namespace Obnotec.TISIS.Properties
{
    /// <summary>
    /// User setting shown beside the material names (MaterialChoiceConvertor); empty by default.
    /// </summary>
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TabImageSize
        {
            get { return ((string)(this["TabImageSize"])); }
            set { this["TabImageSize"] = value; }
        }
    }
}
