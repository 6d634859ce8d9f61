using System;

namespace ISOTextEditor.Search
{
    internal partial class FindChannelPopup
    {
        // The XAML named its root "FindChannelPopup" (the name TextBoxOnPreviewMouseLeftButtonDown
        // checks); a root named like its class makes the markup compiler write a field of the class's
        // own name, so the name is given here, once the XAML is loaded.
        protected override void OnInitialized(EventArgs _E)
        {
            base.OnInitialized(_E);
            Name = nameof(FindChannelPopup);
        }
    }
}
