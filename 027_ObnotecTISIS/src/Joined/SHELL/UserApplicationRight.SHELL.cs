// The ribbon's file menu asks whether a menu command is granted (UserApplicationRight.Instance.RightMenu):
// the option's state in the application rights; an option not granted refuses the command.
namespace Obnotec.TISIS.Right
{
    public sealed class UserApplicationRight
    {
        private static readonly UserApplicationRight s_Instance = new UserApplicationRight();

        private UserApplicationRight()
        {
        }

        public static UserApplicationRight Instance
        {
            get { return s_Instance; }
        }

        public bool RightMenu(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}
