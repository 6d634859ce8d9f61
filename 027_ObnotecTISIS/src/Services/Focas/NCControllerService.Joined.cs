namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>
    /// The names the views and the main view model give the local controller of the service
    /// (LocalController).
    /// </summary>
    public partial class NCControllerService
    {
        public NCController NCController
        {
            get { return LocalController; }
        }

        public NCController Controller
        {
            get { return LocalController; }
        }

        public NCController Service
        {
            get { return LocalController; }
        }
    }
}
