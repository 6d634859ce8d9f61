// Namespaces that the stop-code files import but whose types are not in the repository; none of
// their types is used here, so the namespaces are only declared so that the using lines resolve.
namespace SolroTro.Common.Logger
{
}

namespace SolroTro.WCFCommon.Services
{
}

namespace SolroTro.ServiceInterface.DataModel.StopCode
{
}
