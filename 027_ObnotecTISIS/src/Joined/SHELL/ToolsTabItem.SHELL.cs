// The tools tab listens to rights changes (constructor / Dispose): on a change its bindings are
// read again, so the commands the rights govern follow the new rights.
using System;

namespace Obnotec.TISIS.Controls.Ribbon
{
    public partial class ToolsTabItem
    {
        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _EventArgs)
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
