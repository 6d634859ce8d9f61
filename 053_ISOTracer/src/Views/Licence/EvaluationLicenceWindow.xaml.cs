/*
 * Asks a remote features service to register an evaluation connection for the product key read
 * from the local licence file, and exposes the outcome in IsLicenceOK for the caller once the
 * window closes. The Get button reads the key, opens the service proxy through Open, then calls
 * AddNewConnection; each path, on success or failure, ends by closing the window.
 */
using System;
using System.Windows;
using ISOTracer.Utilities;
using Obnotec.TISIS.Localization;
using ObnotecFeaturesServiceInterface;

namespace ISOTracer.Views.Licence
{
    /// <summary>
    ///     Logique d'interaction pour EvaluationLicenceWindow.xaml
    /// </summary>
    public partial class EvaluationLicenceWindow
    {
        #region Attributs

        /// <summary>
        /// Created once by Open and reused afterwards; stays null until Open has built a proxy.
        /// </summary>
        private IObnotecFeaturesService m_Service     = null;
        private string                 m_EndPointAddr = null;

        #endregion    

        #region Public

        public bool IsLicenceOK { get; set; }

        #endregion

        #region Constructeurs

        public EvaluationLicenceWindow()
        {
            this.IsLicenceOK = false;
            this.InitializeComponent();
        }

        #endregion

        #region Gestion des évènements

        private void ButtonCancelEvaluation_OnClick(object sender, RoutedEventArgs e)
        {
            this.IsLicenceOK = false;
            this.Close();
        }

        private void ButtonGetEvaluation_OnClick(object sender, RoutedEventArgs e)
        {
            string productKey = null;

            try
            {
                // An exception here means the licence file could not be read, so the key stays
                // null and no service call is made.
                productKey = LicenseReader.ReadLicenceFile().ProductKey;
            }
            catch (Exception)
            {
                MessageBox.Show(LocalizationManager.GetLocalizedString("ISOTracerTISISNotInstalledError", false));
            }

            if (productKey != null)
            {
                try
                {
                    this.Open(
                        "https://features-service.example/",
                        new ObnotecFeatureServiceProxyFactory(), SolroTro.ServiceInterface.EnumServiceType.Http);
                    // The window's result is whatever the service returns; an exception leaves it
                    // false and shows a message instead.
                    this.IsLicenceOK = this.m_Service.AddNewConnection(productKey, "ISOCreator");
                }
                catch
                {
                    MessageBox.Show(LocalizationManager.GetLocalizedString("ISOTracerLicenceError", false));
                }
            }

            this.Close();
        }

        public void Open(string _ServerURL, ObnotecFeaturesServiceInterface.ServiceProxy.IObnotecFeaturesServiceProxyFactory _ServiceProxyFactory, SolroTro.ServiceInterface.EnumServiceType _ServiceType = SolroTro.ServiceInterface.EnumServiceType.Http)
        {
            // Only the first call builds a proxy, and later calls with another URL or type are
            // ignored. For Http the endpoint is the server URL with the service file name
            // appended, so the URL needs its trailing slash.
            if (this.m_Service == null)
            {
                if (_ServiceType == SolroTro.ServiceInterface.EnumServiceType.Http)
                {
                    this.m_EndPointAddr = _ServerURL + "ObnotecFeaturesService.svc";
                }
                else if (_ServiceType == SolroTro.ServiceInterface.EnumServiceType.Soap12)
                {
                    throw new ArgumentException("SOAP12 is not currently available !");
                }
                this.m_Service = _ServiceProxyFactory.CreateProxy(_ServiceType, this.m_EndPointAddr);
            }
        }

        #endregion
    }
}
