/*
 * Declares a group control that reports whether its group name is valid.
 */
namespace Obnotec.TISIS.Controls.UserRights.Controls.Groups
{
    public interface IGroupControl
    {
        bool IsGroupNameValid { get; }
    }
}
