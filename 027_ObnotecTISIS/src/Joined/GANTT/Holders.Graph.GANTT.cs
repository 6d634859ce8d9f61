using System;
using System.Diagnostics;
using MindFusion.Diagramming.Wpf;
using Obnotec.EventLogger;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

namespace Singletons
{
    /// <summary>The graph's item test: the item is selected (the deletion handlers' <c>item =&gt; item.Selected</c>).</summary>
    internal static partial class SingletonHolder252
    {
        internal static bool Instance(DiagramItem _Item) { return _Item.Selected; }
    }

    /// <summary>The graph's node test: the node is a program node (<c>_Dn =&gt; _Dn is ProgramNodeView</c>).</summary>
    internal static partial class SingletonHolder11719
    {
        internal static bool Instance(DiagramNode _Node) { return _Node is ProgramNodeView; }
    }

    /// <summary>The edit dialog's name for the product's event logger (<see cref="EventLogNameGetter.Call"/>).</summary>
    internal static partial class EventLogNameGetter
    {
        internal static ObnotecEventLogger GetName() { return Call(); }
    }

    /// <summary>The edit dialog's name for writing an exception to the event logger (<see cref="ProtectedInstanceHolder45.Invoke"/>).</summary>
    internal static partial class ProtectedInstanceHolder45
    {
        internal static void Write(ObnotecEventLogger _Logger, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            Invoke(_Logger, _Exception, _EventId, _Type, _Category);
        }
    }
}
