// The machine help of a program document (ProgramDocumentBase.SetMachine.cs ApplyMachineDirectory):
// read from the machine type's help file, or built from the machine and saved to that file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Machine
{
    /// <summary>Help entries of a machine (key and text), kept in an XML help file.</summary>
    public class HelpProvider
    {
        private readonly Dictionary<string, string> m_Entries = new Dictionary<string, string>();

        public HelpProvider()
        {
        }

        /// <summary>Reads the help file.</summary>
        public HelpProvider(string _FileName)
        {
            XDocument document = XDocument.Load(_FileName);
            foreach (XElement entry in document.Root.Elements("Entry"))
            {
                string key = (string)entry.Attribute("Key");
                if (!string.IsNullOrEmpty(key))
                    m_Entries[key] = entry.Value;
            }
        }

        /// <summary>The help entries by key.</summary>
        public IReadOnlyDictionary<string, string> Entries
        {
            get { return m_Entries; }
        }

        /// <summary>The help text of a key (null when there is none).</summary>
        public string GetHelp(string _Key)
        {
            string text;
            return _Key != null && m_Entries.TryGetValue(_Key, out text) ? text : null;
        }

        /// <summary>Builds the help of a machine: its type, subtype and axes.</summary>
        public static HelpProvider Create(MachineBase _Machine)
        {
            HelpProvider help = new HelpProvider();
            if (_Machine == null)
                return help;
            help.m_Entries["MachineType"] = _Machine.DncLibMachineType.ToString();
            help.m_Entries["MachineSubtype"] = _Machine.MachineSubtype.ToString();
            if (_Machine.Axes != null)
            {
                int index = 0;
                foreach (var axis in _Machine.Axes)
                    help.m_Entries["Axis" + (index++)] = axis != null ? axis.ToString() : string.Empty;
            }
            return help;
        }

        /// <summary>Writes the help file.</summary>
        public void Save(string _FileName)
        {
            XDocument document = new XDocument(new XElement("Help",
                m_Entries.OrderBy(e => e.Key).Select(e => new XElement("Entry", new XAttribute("Key", e.Key), e.Value))));
            document.Save(_FileName);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private Obnotec.TISIS.Machine.HelpProvider m_MachineHelp;

        /// <summary>The help of the document's machine.</summary>
        public Obnotec.TISIS.Machine.HelpProvider MachineHelp
        {
            get { return m_MachineHelp; }
            set
            {
                m_MachineHelp = value;
                OnPropertyChanged("MachineHelp");
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The help the program document gives the machine it loaded from the database
    /// (ProgramDocumentBase.SetMachine.cs ApplyMachineDirectory: machine.Help = MachineHelp), kept with the machine.
    /// </summary>
    public static class MachineHelpExtensions
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Obnotec.TISIS.Database.IMachine, Obnotec.TISIS.Machine.HelpProvider> s_Help =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Obnotec.TISIS.Database.IMachine, Obnotec.TISIS.Machine.HelpProvider>();

        extension(Obnotec.TISIS.Database.IMachine _Machine)
        {
            /// <summary>The help of the machine (null until a document gives it one).</summary>
            public Obnotec.TISIS.Machine.HelpProvider Help
            {
                get
                {
                    Obnotec.TISIS.Machine.HelpProvider help;
                    return s_Help.TryGetValue(_Machine, out help) ? help : null;
                }
                set
                {
                    s_Help.Remove(_Machine);
                    if (value != null)
                        s_Help.Add(_Machine, value);
                }
            }
        }
    }
}
