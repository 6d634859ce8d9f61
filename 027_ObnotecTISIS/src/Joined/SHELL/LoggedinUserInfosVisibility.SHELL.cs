// The logged-in user's panel sets its own visibility at construction, on every rights change and
// after the sign-out click (SetToInvisibleWhenDisciplineMode): it is hidden while no signed-in user
// stands behind the rights (user rights not active, or the default user logged in), shown otherwise.
using System.Windows;

namespace Obnotec.TISIS.Views.UserRights
{
    internal static class DisciplineModeVisibility
    {
        public static void SetToInvisibleWhenDisciplineMode(this UIElement _Element)
        {
            global::TISIS.UserRights.Data.UserRightsManager _Manager = global::TISIS.UserRights.Data.UserRightsManager.InstanceOf();
            bool _IsDisciplineMode = _Manager == null || !_Manager.AreUserRightsActive || _Manager.IsDefaultUserLogged;
            _Element.Visibility = _IsDisciplineMode ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
