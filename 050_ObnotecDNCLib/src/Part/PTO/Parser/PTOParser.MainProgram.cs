using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.PTO.Parser
{
    /// <summary>
    /// Names under which the main program's PTO template manager gets a parser and reads a part file.
    /// </summary>
    public partial class PTOParser
    {
        /// <summary>A parser ready to read part files (the parser keeps no state between files).</summary>
        public static PTOParser InstanceOf()
        {
            return new PTOParser();
        }

        /// <summary>Reads the part file <paramref name="_FileName"/> (<see cref="Parse"/>).</summary>
        public PartFile LoadPTO(string _FileName)
        {
            return Parse(_FileName);
        }

        /// <summary>Reads the part file <paramref name="_FileName"/> (<see cref="Parse"/>).</summary>
        public PartFile ParsePartFile(string _FileName)
        {
            return Parse(_FileName);
        }
    }
}
