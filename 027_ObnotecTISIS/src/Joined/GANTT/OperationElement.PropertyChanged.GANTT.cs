using System.ComponentModel;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// The handler list behind the PropertyChanged event of OperationElement.MenuItems (its add/remove
    /// accessors and OnPropertyChanged read it).
    /// </summary>
    public partial class OperationElement
    {
        private PropertyChangedEventHandler propertyChangedHandler;
    }
}
