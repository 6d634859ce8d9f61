using System;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS
{
    /// <summary>The logged-in user's rights (<see cref="UserRightsManager.IsRightAllowed"/>).</summary>
    public sealed class LogInManager
    {
        private static readonly LogInManager s_Instance = new LogInManager();

        public static LogInManager Instance
        {
            get { return s_Instance; }
        }

        public bool HasUserRight(UserRightsEnum _Right)
        {
            return UserRightsManager.InstanceOf().IsRightAllowed(_Right);
        }
    }

    /// <summary>The logged-in user's rights, under the name the tools view's drag start uses (<see cref="LogInManager"/>).</summary>
    public sealed class LoginInformationManager
    {
        private static readonly LoginInformationManager s_Instance = new LoginInformationManager();

        public static LoginInformationManager Instance
        {
            get { return s_Instance; }
        }

        public bool HasUserRight(UserRightsEnum _Right)
        {
            return LogInManager.Instance.HasUserRight(_Right);
        }
    }

    /// <summary>The events views subscribe to through one place: the user rights change (<see cref="UserRightsManager.RightsChanged"/>).</summary>
    public sealed class EventHandlerBrocker
    {
        private static readonly EventHandlerBrocker s_Instance = new EventHandlerBrocker();

        public static EventHandlerBrocker Instance
        {
            get { return s_Instance; }
        }

        public event EventHandler<EventArgs> ToolsUserRightsManagerOnRightsChanged
        {
            add { UserRightsManager.RightsChanged += value; }
            remove { UserRightsManager.RightsChanged -= value; }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        private bool m_ModifyToolGroupOrderEnabled;
        private bool m_ModifyToolPlaceNumber;
        private bool m_ModifyToolArticleNumber;

        /// <summary>The user may reorder the tool groups.</summary>
        public bool ModifyToolGroupOrderEnabled
        {
            get { return m_ModifyToolGroupOrderEnabled; }
            set { m_ModifyToolGroupOrderEnabled = value; OnPropertyChanged(nameof(ModifyToolGroupOrderEnabled)); }
        }

        /// <summary>The user may change the tools' place numbers.</summary>
        public bool ModifyToolPlaceNumber
        {
            get { return m_ModifyToolPlaceNumber; }
            set { m_ModifyToolPlaceNumber = value; OnPropertyChanged(nameof(ModifyToolPlaceNumber)); }
        }

        /// <summary>The user may change the articles' numbers.</summary>
        public bool ModifyToolArticleNumber
        {
            get { return m_ModifyToolArticleNumber; }
            set { m_ModifyToolArticleNumber = value; OnPropertyChanged(nameof(ModifyToolArticleNumber)); }
        }

        /// <summary>Reads the three tool rights of the user again after the rights changed.</summary>
        private void ToolsUserRightsManagerOnRightsChanged(object _Sender, EventArgs _E)
        {
            ModifyToolGroupOrderEnabled = LogInManager.Instance.HasUserRight(UserRightsEnum.Module_Outils_Groupes_RéorginaserGroupes);
            ModifyToolPlaceNumber = LogInManager.Instance.HasUserRight(UserRightsEnum.Module_Outils_Configuration_ModifierNumérosPlace);
            ModifyToolArticleNumber = LogInManager.Instance.HasUserRight(UserRightsEnum.Module_Outils_Configuration_ModifierNumérosArticle);
        }
    }

    public partial class ToolLibraryFlyout
    {
        /// <summary>The tools view the flyout belongs to.</summary>
        public ToolsMainView ParentView { get; set; }
    }
}
