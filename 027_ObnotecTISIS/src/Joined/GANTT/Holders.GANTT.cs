// Forwarding holders of the succession editor and printing folders (the program's own missing classes),
// each written from its name, argument and result types and call sites; partial, so another folder that
// calls the same holder with another signature adds its overload beside these.
using System.Collections.Generic;
using System.Linq;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document.ViewModel;
using GraphLink = Obnotec.DNCLib.Part.Data.SuccessionGraph.Link;
using GraphNode = Obnotec.DNCLib.Part.Data.SuccessionGraph.Node;

namespace Singletons
{
    /// <summary>The succession link behind an event link.</summary>
    internal static partial class SingletonHolder1038
    {
        internal static ProgramSuccessionLink Instance(SuccessionEventLink _Link) { return _Link.ProgramSuccessionLink; }
    }

    /// <summary>The diagram link behind an event link.</summary>
    internal static partial class LinkNodeGetter
    {
        internal static DiagramLink Instance(SuccessionEventLink _Link) { return _Link.DiagramLink; }
    }

    /// <summary>object.Equals of two diagram items.</summary>
    internal static partial class SingletonHolder07812
    {
        internal static bool Instance(object _A, object _B) { return Equals(_A, _B); }
    }

    /// <summary>The node a diagram link starts at.</summary>
    internal static partial class InstanceHolder612
    {
        internal static DiagramNode Instance(DiagramLink _Link) { return _Link.Origin; }
    }

    /// <summary>The node a diagram link ends at.</summary>
    internal static partial class SingletonHolder1314
    {
        internal static DiagramNode Instance(DiagramLink _Link) { return _Link.Destination; }
    }

    /// <summary>The diagram link of a link event.</summary>
    internal static partial class InstanceHolder692
    {
        internal static DiagramLink Instance(LinkEventArgs _Args) { return _Args.Link; }
    }

    /// <summary>The event of a succession link.</summary>
    internal static partial class SlotHolder118
    {
        internal static EnumSuccessionEvent Instance(ProgramSuccessionLink _Link) { return _Link.SuccessionEvent; }
    }

    /// <summary>The source program number of a succession link.</summary>
    internal static partial class SingletonHolder0082
    {
        internal static int Instance(ProgramSuccessionLink _Link) { return _Link.SourceProgram; }
    }

    /// <summary>The target program number of a succession link.</summary>
    internal static partial class SingletonHolder9bf
    {
        internal static int Instance(ProgramSuccessionLink _Link) { return _Link.TargetProgram; }
    }

    /// <summary>The number of a program (the key succession links refer to).</summary>
    internal static partial class DefaultHolder342
    {
        internal static int Instance(Program _Program) { return _Program.Number; }

        internal static int Get(Program _Program) { return _Program.Number; }
    }

    /// <summary>The program shown by a program node.</summary>
    internal static partial class SingletonHolder04410
    {
        internal static Program Instance(ProgramNodeView _Node) { return _Node.Program; }
    }

    /// <summary>The program of a program view model.</summary>
    internal static partial class Orchard
    {
        internal static Program Instance(ProgramViewModel _ViewModel) { return _ViewModel.Program; }

        internal static Program Get(ProgramViewModel _ViewModel) { return _ViewModel.Program; }
    }

    /// <summary>Enumerable.Contains.</summary>
    internal static partial class SingletonHolder869
    {
        internal static bool Instance<T>(IEnumerable<T> _Items, T _Item) { return _Items.Contains(_Item); }
    }

    /// <summary>List.Contains.</summary>
    internal static partial class SingletonHolder1023
    {
        internal static bool Instance<T>(List<T> _Items, T _Item) { return _Items.Contains(_Item); }
    }

    /// <summary>Origin program number of a link error.</summary>
    internal static partial class SingletonHolder01519
    {
        internal static int Instance(SuccessionLinkError _Error) { return _Error.OriginProgram; }
    }

    /// <summary>Destination program number of a link error.</summary>
    internal static partial class Singleton047
    {
        internal static int Instance(SuccessionLinkError _Error) { return _Error.DestinationProgram; }
    }

    /// <summary>Origin program number of a stored graph link.</summary>
    internal static partial class InstanceHolder802
    {
        internal static int Instance(GraphLink _Link) { return _Link.OriginProgram; }
    }

    /// <summary>Destination program number of a stored graph link.</summary>
    internal static partial class SingletonHolder07417
    {
        internal static int Instance(GraphLink _Link) { return _Link.DestinationProgram; }
    }

    /// <summary>Event of a stored graph link.</summary>
    internal static partial class SingletonHolder06522
    {
        internal static EnumSuccessionEvent Instance(GraphLink _Link) { return _Link.SuccessionEvent; }
    }

    /// <summary>Program number of a stored graph node.</summary>
    internal static partial class InstanceHolder1107
    {
        internal static int Instance(GraphNode _Node) { return _Node.ProgramNumber; }
    }
}
