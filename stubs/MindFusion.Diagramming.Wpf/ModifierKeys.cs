// Stand-in for MindFusion.Diagramming.Wpf's modifier key settings (ModifierKeyAction,
// ModifierKeyActions), not served here: the diagram keeps the action chosen for each key.
namespace MindFusion.Diagramming.Wpf
{
    /// <summary>What the mouse does while a modifier key is held.</summary>
    public enum ModifierKeyAction
    {
        None
    }

    /// <summary>The action of each modifier key.</summary>
    public class ModifierKeyActions
    {
    }
}
