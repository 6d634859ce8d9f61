// Namespaces that files import but whose types are not in the repository; none of their types is
// used, so the namespaces are only declared so that the using lines resolve.
namespace TISIS.i40.Common
{
}

namespace SolroTro.OEE.DataModel.Entities
{
}
