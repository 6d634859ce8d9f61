
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The general part of the application settings (<see cref="Settings"/>.General).</summary>
        public Settings.Configuration.GeneralSettings GeneralSettings
        {
            get { return Settings?.General; }
        }
    }
}
