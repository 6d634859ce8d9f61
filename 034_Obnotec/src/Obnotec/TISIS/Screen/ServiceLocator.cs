// The screen's shared services as its start hands them to the views and services (App.OnStartup,
// MainViewModel.Initialize): translation (048), message log (060 ObnotecEventLogger), help searcher
// and network status (027 HelpManager, NetworkManager), the extranet proxies (027) and the machine
// proxies the discovery creates machines with (027 TRIServiceProxyFactory).
using System;
using Obnotec.EventLogger;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Services.SolroTro;
using Obnotec.TISIS.Services.SolroTro.ProxyFactory;
using SolroTro.Extranet.ServiceInterface.ServiceProxy;
using SolroTro.ServiceInterface;

namespace Obnotec.TISIS.Screen
{
    public static class ServiceLocator
    {
        private static readonly Lazy<HelpManager> s_HelpSearcher = new Lazy<HelpManager>(() => new HelpManager());
        private static readonly Lazy<NetworkManager> s_StatusManager = new Lazy<NetworkManager>(() => new NetworkManager());

        public static Func<string, bool, string> GetTranslator()
        {
            return LanguageController.GetTranslation;
        }

        public static ObnotecEventLogger GetMessageLogger()
        {
            return ObnotecEventLogger.Instance;
        }

        public static HelpManager GetHelpSearcher()
        {
            return s_HelpSearcher.Value;
        }

        public static NetworkManager GetStatusManager()
        {
            return s_StatusManager.Value;
        }

        /// <summary>The proxies of the extranet service.</summary>
        public static IExtranetServiceProxyFactory GetConfiguration()
        {
            return new SolroTroExtranetServiceProxyFactory();
        }
    }

    /// <summary>The proxies of the monitored machines' services (027 TRIServiceProxyFactory).</summary>
    public class ModelFactory : TRIServiceProxyFactory
    {
    }

    public static class ViewInitializer
    {
        /// <summary>
        /// Gives the discovery service the machine and threading managers, the camera factories
        /// (037), the network status and the machine proxies it creates the discovered machines with.
        /// </summary>
        public static void InitializeViews(SolroTroDiscoveryService _DiscoveryService, IMachineManager _MachineManager, IThreadingManager _ThreadingManager, ModelFactory _ModelFactory, Func<string, bool, string> _Translator, ObnotecEventLogger _MessageLogger, HelpManager _HelpSearcher, EnumServiceType _ServiceType)
        {
            _DiscoveryService.Initialize(_MachineManager, _ThreadingManager, new LanbeNor.Client.Controls.CameraViewControlFactory(), new LanbeNor.Client.Controls.NetWorkFactory.CameraBindingFactory(), ServiceLocator.GetStatusManager(), _ModelFactory, _ServiceType);
        }
    }
}
