using System;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The lines of the channel's text (<see cref="Text"/>, the OriginalText written to the part
    /// file), as the main program's documents read, normalize and renumber them: one member for the
    /// readers and writers that both named it Lines.
    /// </summary>
    public partial class ProgramChannel
    {
        [XmlIgnore]
        public string[] Lines
        {
            get { return (Text ?? "").Replace("\r\n", "\n").Split('\n'); }
            set { Text = string.Join(Environment.NewLine, value); }
        }
    }
}
