// Namespaces that IOEEService.cs imports but whose types are not in the repository; none of their
// types is used, so the namespaces are only declared so that the using lines resolve.
namespace SolroTro.OEE.DataModel.DataAccess
{
}

namespace SolroTro.OEE.DataModel.StopCode.CustomStopCode
{
}
