// The exception log the sub-program edition view writes to, joined to the product's
// event logger. The module and event ids are packed constants: their readers throw.
using System;
using System.Diagnostics;
using Obnotec.EventLogger;

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    /// <summary>The exception log of the view (<see cref="ObnotecEventLogger"/>).</summary>
    internal sealed class ExceptionManager
    {
        internal static readonly ExceptionManager Instance = new ExceptionManager();
    }

    internal static class ExceptionExtensions
    {
        /// <summary>Writes the exception with its module, entry type and category to the event log.</summary>
        internal static void Log(this ExceptionManager _Manager, Exception _Exception, short _Module, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.Log(_Exception, _Module, _Type, _Category);
        }
    }

    /// <summary>Event categories of the view (packed constants).</summary>
    internal static class TISISControlsConsts
    {
        internal static int INFO_EDITION_VIEW { get { throw new NotSupportedException("Packed constant TISISControlsConsts.INFO_EDITION_VIEW is not available."); } }
    }
}

namespace Obnotec.TISIS.Common
{
    /// <summary>Module ids of the event log (packed constants).</summary>
    internal static class TISISModules
    {
        internal static short TISIS { get { throw new NotSupportedException("Packed constant TISISModules.TISIS is not available."); } }
    }
}

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    /// <summary>The icon glyphs and image paths of the sub-program views (packed texts).</summary>
    internal static class TISISApplicationIcons
    {
        internal static string ChannelAndIcon { get { throw new NotSupportedException("Packed text TISISApplicationIcons.ChannelAndIcon is not available."); } }
        internal static string SubProgram { get { throw new NotSupportedException("Packed text TISISApplicationIcons.SubProgram is not available."); } }
        internal static string Subprogram { get { throw new NotSupportedException("Packed text TISISApplicationIcons.Subprogram is not available."); } }
    }

    /// <summary>The texts of the sub-program views (packed texts).</summary>
    internal static class TISISStringResources
    {
        internal static string DoubleDot { get { throw new NotSupportedException("Packed text TISISStringResources.DoubleDot is not available."); } }

        internal static string TextCapitalized(int _Id, bool _Capitalized = false)
        {
            throw new NotSupportedException("Packed text " + _Id + " is not available.");
        }
    }
}
