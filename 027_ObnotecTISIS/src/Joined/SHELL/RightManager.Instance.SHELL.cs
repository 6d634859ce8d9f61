// The rights as the machine-plant tile reads them (RightManager.Instance.UserProfile.IsAccessible(x),
// RightManager.Instance.RightChanged): the static RightManager's application options and event.
using System;

namespace Obnotec.TISIS.Right
{
    public static partial class RightManager
    {
        private static readonly RightManagerAccess s_Instance = new RightManagerAccess();

        public static RightManagerAccess Instance
        {
            get { return s_Instance; }
        }
    }

    /// <summary>Instance access to the static RightManager.</summary>
    public partial class RightManagerAccess
    {
        private readonly RightProfile m_UserProfile = new RightProfile();

        /// <summary>The application options granted to the user.</summary>
        public RightProfile UserProfile
        {
            get { return m_UserProfile; }
        }

        public event EventHandler<EventArgs> RightChanged
        {
            add { RightManager.RightChanged += value; }
            remove { RightManager.RightChanged -= value; }
        }
    }

    public class RightProfile
    {
        public bool IsAccessible(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}
