// The screen's main window imports Obnotec.TISIS.UserRights; nothing of it is used and no folder
// declares it.
namespace Obnotec.TISIS.UserRights
{
}
