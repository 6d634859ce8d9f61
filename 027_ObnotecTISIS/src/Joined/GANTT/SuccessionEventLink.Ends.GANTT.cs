using Obnotec.DNCLib.Part.Data;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class SuccessionEventLink
    {
        /// <summary>The program at the link's destination node (null: the destination is no program node).</summary>
        public Program Target => (m_DiagramLink?.Destination as ProgramNodeView)?.Program;
    }

    /// <summary>
    /// One end of an event link: the succession link it draws and the program of its node. Compared with a
    /// succession link it matches the very same link; compared with a program, the very same program.
    /// </summary>
    public sealed class SuccessionLinkEnd
    {
        public SuccessionLinkEnd(ProgramSuccessionLink _Link, Program _Program)
        {
            Link = _Link;
            Program = _Program;
        }

        public ProgramSuccessionLink Link { get; }

        public Program Program { get; }

        public static bool operator ==(SuccessionLinkEnd _End, ProgramSuccessionLink _Link) { return ReferenceEquals(_End?.Link, _Link); }

        public static bool operator !=(SuccessionLinkEnd _End, ProgramSuccessionLink _Link) { return !(_End == _Link); }

        public static bool operator ==(SuccessionLinkEnd _End, Program _Program) { return ReferenceEquals(_End?.Program, _Program); }

        public static bool operator !=(SuccessionLinkEnd _End, Program _Program) { return !(_End == _Program); }

        public static implicit operator ProgramSuccessionLink(SuccessionLinkEnd _End) { return _End?.Link; }

        public override bool Equals(object _Other)
        {
            return _Other is SuccessionLinkEnd end ? ReferenceEquals(end.Link, Link) && ReferenceEquals(end.Program, Program) : false;
        }

        public override int GetHashCode()
        {
            return (Link?.GetHashCode() ?? 0) ^ (Program?.GetHashCode() ?? 0);
        }
    }
}
