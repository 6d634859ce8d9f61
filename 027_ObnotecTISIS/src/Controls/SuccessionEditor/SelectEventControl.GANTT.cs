using System.Collections.Generic;
using System.Windows;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    // The names under which the succession graph drives the event selector.
    public partial class SelectEventControl
    {
        /// <summary>Shows or hides the selector from a <see cref="Visibility"/> code (0 visible, 1 hidden, 2 collapsed).</summary>
        public void SetVisible(int _Visibility)
        {
            Visibility = (Visibility)_Visibility;
        }

        /// <summary>The events chosen in the selector (<see cref="SelectedEvents"/>).</summary>
        public List<Obnotec.DNCLib.Part.Data.EnumSuccessionEvent> SuccessionSuccessionSelectableEvents
        {
            get { return SelectedEvents; }
        }
    }
}
