using System.Diagnostics;
using System.Windows;

namespace Obnotec.TISIS.Settings.Views.Advanced
{
    /// <summary>
    /// Interacción lógica para CommonAdvancedSettingsView.xaml
    /// </summary>
    public partial class CommonAdvancedSettingsView
    {
        /// <summary>
        /// Obtiene el gestor de derechos de usuario de TISIS.
        /// </summary>
        public global::TISIS.UserRights.Data.UserRightsManager URManager => MainViewModel.Instance.UserRightsManager;

        #region Constructores

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public CommonAdvancedSettingsView()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Metodo que se ejecuta cuando el depurar remoto se activa.
        /// </summary>
        /// <param name="_Sender">El objeto que recibe el evento.</param>
        /// <param name="_E">Los datos del evento.</param>
        private void ToggleButton_OnChecked(object _Sender, RoutedEventArgs _E)
        {
            // The feature is only requested here; the log line below reads HasFeature back, so it
            // records whether the request was actually granted rather than assuming it.
            URManager.RequestFeature(ETisisFeature.RemoteDebug);

            // Generar log de eventos de depuracion remota.
            EventLogger.Logger.Instance.WriteLog(string.Format(LocalizationHelper.STR(EStrings.Id.STR25021), URManager.HasFeature(ETisisFeature.RemoteDebug)),
                EventLogEntryType.Information, (short)EMessageId.MsgIdTisisRemoteSessionData, 0);
        }

        /// <summary>
        /// Evento de que se ejecuta cuando se pulsa en el boton de depuracion del gestor de mantenimiento preventivo.
        /// </summary>
        /// <param name="_Sender">El objeto que recibe el evento.</param>
        /// <param name="_E">Los datos del evento.</param>
        private void ButtonSupportManagement_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The debugger is opened only when the parent window is the main view model; from any
            // other host the click does nothing.
            if (GetParentWindow() is MainViewModel window)
                PreventiveMaintenanceController.OpenAdvancedPMViewer(window);
        }

        /// <summary>
        /// Evento de que se ejecuta cuando se pulsa en el boton de depuracion del gestor de opciones.
        /// </summary>
        /// <param name="_Sender">El objeto que recibe el evento.</param>
        /// <param name="_E">Los datos del evento.</param>
        private void ButtonOptionManagement_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // As with the maintenance debugger, nothing opens unless the parent window is the main
            // view model.
            if (GetParentWindow() is MainViewModel window)
                ExtendedOptionController.OpenAdvancedEODebugger(window);
        }


        /// <summary>
        /// Evento de que se ejecuta cuando se pulsa en el botón de abrir una sesión de depuración remota.
        /// </summary>
        /// <param name="_Sender">El objeto que recibe el evento.</param>
        /// <param name="_E">Los datos del evento.</param>
        private void ButtonRemoteDebugSession_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The target comes from a localized string, so what gets launched depends on the
            // current language resources; Process.Start throws if that string cannot be started.
            Process.Start(STR(EStrings.Id.STR58020));
        }

        #endregion
    }
}
