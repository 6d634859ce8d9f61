// The template manager's readers (GetTemplates, GetPTOTemplateFromFile, GetTemplateFromFile): a machine of a
// subtype comes from the machine catalogue (DatabaseManager.GetMachine); a part file is read by the PTO reader
// (PartFile.LoadFromFile) or created empty; a template of a subtype fits a machine of that subtype or one based
// on it; a machine's machine type is its DNCLib machine type.
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Templates
{
    internal static class MachineFactory
    {
        /// <summary>The machine of the subtype (null when the catalogue has none).</summary>
        public static IMachine Create(EnumMachineSubtype _MachineSubtype)
        {
            return DatabaseManager.GetMachine(_MachineSubtype);
        }
    }

    internal sealed class PartFileManager
    {
        private static readonly PartFileManager s_Instance = new PartFileManager();

        public static PartFileManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>Reads a part file (PartFile.LoadFromFile).</summary>
        public PartFile Open(string _FilePath)
        {
            return PartFile.LoadFromFile(null, _FilePath);
        }

        /// <summary>A new empty part file.</summary>
        public static PartFile Create()
        {
            return new PartFile();
        }
    }

    internal static class PartTemplateMachineExtensions
    {
        extension(IMachine _Machine)
        {
            /// <summary>Whether a template of the subtype fits the machine: same subtype or the machine is based on it.</summary>
            public bool IsCompatible(EnumMachineSubtype _TemplateMachineSubtype)
            {
                return _Machine.MachineSubtype == _TemplateMachineSubtype || _Machine.ParentMachineSubtype == _TemplateMachineSubtype;
            }

            /// <summary>The machine's DNCLib machine type.</summary>
            public EnumMachineType MachineType
            {
                get { return _Machine.DncLibMachineType; }
            }
        }
    }
}

namespace Obnotec.TISIS.Templates
{
    using Obnotec.DNCLib.Part.ISO.Parser;

    /// <summary>The ISO program parser of a machine type (the base parser's reading, the given machine type).</summary>
    internal sealed class DNCParser : DNCParserBase
    {
        private readonly EnumMachineType m_MachineType;

        public DNCParser(EnumMachineType _MachineType)
        {
            m_MachineType = _MachineType;
        }

        protected override EnumMachineType GetMachineType()
        {
            return m_MachineType;
        }
    }

    internal static class DNCParserTemplateExtensions
    {
        extension(DNCParserBase _Parser)
        {
            /// <summary>Reads the program of the file into the part file (Parse).</summary>
            public Program ParseFromFile(PartFile _PartFile, string _FilePath)
            {
                return _Parser.Parse(_PartFile, _FilePath);
            }
        }
    }

    /// <summary>Language codes of the templates: DEFAULT is the LCID 0 the template readers take by default.</summary>
    internal enum EnumLanguageCode
    {
        DEFAULT = 0
    }
}
