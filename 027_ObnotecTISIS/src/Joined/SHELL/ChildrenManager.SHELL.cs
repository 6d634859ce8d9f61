// The members list of the group editor: the group's members (Group.Members, the group's children) and
// the confirmation box it asks before removing one (Prompter.Prompt).
using System.Collections.ObjectModel;
using System.Windows;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Groups;

namespace Obnotec.TISIS.Dialog
{
    internal static class Prompter
    {
        public static MessageBoxResult Prompt(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Button, _Image);
        }
    }
}

namespace Obnotec.TISIS.Controls.UserRights.Controls
{
    internal static class GroupChildrenNames
    {
        extension(Group _Group)
        {
            /// <summary>The members of the group (Members).</summary>
            public ObservableCollection<RightsOwner> Children
            {
                get { return _Group.Members; }
            }
        }
    }
}
