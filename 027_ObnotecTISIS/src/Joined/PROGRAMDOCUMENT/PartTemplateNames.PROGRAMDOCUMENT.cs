// The template file and machine a program document reads on a part template.
using System.IO;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>Generation flags of a template generator (1 = on).</summary>
    public class PartTemplateGenerator
    {
        /// <summary>1 when the generator writes full blocks.</summary>
        public int GenerateFullBlocks { get; set; }

        /// <summary>1 when the generator removes doubled lines.</summary>
        public int RemoveDoubledLines { get; set; }
    }

    /// <summary>The file a part template is read from, with its generator (null when it has none).</summary>
    public class PartTemplateFile
    {
        public PartTemplateFile(string _FilePath)
        {
            this.File = new FileInfo(string.IsNullOrEmpty(_FilePath) ? "." : _FilePath);
            this.FilePath = _FilePath ?? string.Empty;
        }

        /// <summary>The template file.</summary>
        public FileInfo File { get; private set; }

        /// <summary>The template's path as stored in the template.</summary>
        public string FilePath { get; private set; }

        /// <summary>The template's generator; null when the template has none.</summary>
        public PartTemplateGenerator XTemplateGenerator { get; set; }
    }

    /// <summary>The machine a part template is written for.</summary>
    public class PartTemplateMachine
    {
        public PartTemplateMachine(EnumMachineType _MachineType)
        {
            this.MachineType = _MachineType;
        }

        public EnumMachineType MachineType { get; private set; }
    }

    public static class PartTemplateDocumentExtensions
    {
        extension(PartTemplate _Template)
        {
            /// <summary>The template's file (<see cref="PartTemplate.FilePath"/>).</summary>
            public PartTemplateFile TemplateFile => new PartTemplateFile(_Template.FilePath);

            /// <summary>The machine the template is written for (<see cref="PartTemplate.MachineType"/>).</summary>
            public PartTemplateMachine Machine => new PartTemplateMachine(_Template.MachineType);
        }
    }
}
