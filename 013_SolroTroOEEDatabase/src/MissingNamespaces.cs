// Namespaces that files of this part import but whose types are not in the repository; none of
// their types is used, so the namespaces are only declared so that the using lines resolve.
namespace SolroTro.Common.Log
{
}

namespace SolroTro.Common.Helpers
{
}

namespace SolroTro.ServiceInterface.Error
{
}
