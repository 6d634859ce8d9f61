// The holders and matchers the PTO document's corrector slot assignment and
// modified state call (PTODocument.CorrectorSlots.cs). A corrector's slot is its channel, its key/index its
// corrector number; the document's model is its part file, whose state is its command manager.
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Singletons
{
    /// <summary>The corrector number of a corrector.</summary>
    internal static partial class ValueHolder066
    {
        internal static int GetKey(CorrectorValue _Corrector) => _Corrector.CorrectorNumber;
    }

    /// <summary>The key the corrector numbers are grouped by: the corrector's channel (slot).</summary>
    internal static partial class SingletonHolder494
    {
        internal static int GetKey(CorrectorValue _Corrector) => _Corrector.Channel;
    }

    /// <summary>Gives a corrector its number.</summary>
    internal static partial class InstanceHolder0856
    {
        internal static void SetIndex(CorrectorValue _Corrector, int _Number)
        {
            _Corrector.CorrectorNumber = _Number;
        }
    }

    /// <summary>Puts a corrector in its slot (channel).</summary>
    internal static partial class Sierra
    {
        internal static void SetSlot(CorrectorValue _Corrector, int _Slot)
        {
            _Corrector.Channel = _Slot;
        }
    }

    /// <summary>Marks a corrector's number as generated.</summary>
    internal static partial class Dell
    {
        internal static void SetFlag(CorrectorValue _Corrector, bool _Generated)
        {
            _Corrector.GeneratedCorrectorNumber = _Generated;
        }
    }

    /// <summary>The model of a PTO document: its part file.</summary>
    internal static partial class SingletonHolder0942
    {
        internal static PartFile GetModel(PTODocument _Document) => _Document.File;
    }

    /// <summary>The modification state of a part file: its command manager.</summary>
    internal static partial class Sentinel007
    {
        internal static Obnotec.TISIS.CommandManager.CommandManager GetState(PartFile _File) => _File.CommandManager;
    }

    /// <summary>True when the state holds unsaved changes.</summary>
    internal static partial class PulseBridge
    {
        internal static bool IsSet(Obnotec.TISIS.CommandManager.CommandManager _State) => _State.IsModified;
    }

    /// <summary>Marks the state modified at the given time.</summary>
    internal static partial class SingletonHolder1333
    {
        internal static void SetModified(Obnotec.TISIS.CommandManager.CommandManager _State, DateTime _When)
        {
            _State.SetModified(_When);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>Accepts the correctors whose slot (channel) is at or above <see cref="Index"/>.</summary>
    internal sealed class CorrectorValueNumberMatcher
    {
        public int Index { get; set; }

        public bool IsAboveThreshold(CorrectorValue _Corrector)
        {
            return _Corrector.Channel >= Index;
        }
    }

    /// <summary>Finds the corrector of slot <see cref="Position2"/>.</summary>
    internal sealed class CorrectorValueIdMatcher
    {
        public int Position2 { get; set; }

        public bool MatchesPosition(CorrectorValue _Corrector)
        {
            return _Corrector.Channel == Position2;
        }
    }

    /// <summary>A corrector being checked for a duplicated number.</summary>
    internal sealed class CorrectorHolder
    {
        public CorrectorValue Corrector { get; set; }

        public bool MatchesCorrectorKey(int _Number)
        {
            return _Number == Corrector.CorrectorNumber;
        }
    }
}
