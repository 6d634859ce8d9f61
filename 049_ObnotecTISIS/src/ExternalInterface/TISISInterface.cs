/*
 * WCF service that forwards OpenFile requests to the App it was constructed with;
 * InstanceContextMode.Single makes this one object serve every call.
 */
using System.ServiceModel;

namespace Obnotec.TISIS.ExternalInterface
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
	public class TISISInterface : ITISISInterface
	{
		private App mApp;

		public TISISInterface(App _App)
		{
			mApp = _App;
		}

		public void OpenFile(string _FileName)
		{
			mApp.OpenFile(_FileName);
		}
	}
}
