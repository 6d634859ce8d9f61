/*
 * WCF service contract through which external callers request opening a file.
 */
using System.ServiceModel;

namespace Obnotec.TISIS.ExternalInterface
{
    [ServiceContract]
    public interface ITISISInterface
    {
        [OperationContract]
        void OpenFile(string _FileName);
    }
}
