using System;
using MindFusion.Diagramming.Wpf;

namespace Singletons
{
    /// <summary>The succession graph's undo manager (<c>diagram.UndoManager</c>), whose history the graph's undo and redo use.</summary>
    internal static partial class InstanceHolder88
    {
        internal static UndoManager Invoke(Diagram _Diagram) { return _Diagram.UndoManager; }
    }

    /// <summary>Turns the recording of the diagram's actions for undo on or off (<c>UndoManager.UndoEnabled</c>).</summary>
    internal static partial class Singleton115
    {
        internal static void Invoke(UndoManager _UndoManager, bool _Enabled) { _UndoManager.UndoEnabled = _Enabled; }
    }

    /// <summary>The diagram's modifier key actions (<c>diagram.ModifierKeyActions</c>).</summary>
    internal static partial class SingletonHolder071
    {
        internal static ModifierKeyActions Invoke(Diagram _Diagram) { return _Diagram.ModifierKeyActions; }
    }

    /// <summary>Sets what the mouse does while a modifier key is held (which key is not in the sources).</summary>
    internal static partial class SingletonHolder125
    {
        internal static void Invoke(ModifierKeyActions _Actions, ModifierKeyAction _Action) { throw new NotSupportedException("SingletonHolder125: the modifier key it sets is not in the source."); }
    }

    /// <summary>Sets what the mouse does while a modifier key is held (which key is not in the sources).</summary>
    internal static partial class InstanceHolder793
    {
        internal static void Invoke(ModifierKeyActions _Actions, ModifierKeyAction _Action) { throw new NotSupportedException("InstanceHolder793: the modifier key it sets is not in the source."); }
    }

    /// <summary>Sets the shape of the nodes drawn on the diagram (<c>diagram.DefaultShape</c>).</summary>
    internal static partial class Holder1272
    {
        internal static void Invoke(Diagram _Diagram, Shape _Shape) { _Diagram.DefaultShape = _Shape; }
    }

    /// <summary>The succession graph's node shape: which of the library's shapes is not given anywhere.</summary>
    internal static partial class SingletonHolder06721
    {
        internal static Shape Invoke() { throw new NotSupportedException("The succession graph's node shape is not available."); }
    }

    /// <summary>Registers the diagram component's licence key with the library (<c>MindFusion.Licensing.LicenseManager.AddLicense</c>).</summary>
    internal static partial class SingletonHolder0933
    {
        internal static void Invoke(string _LicenseKey) { MindFusion.Licensing.LicenseManager.AddLicense(_LicenseKey); }
    }
}
