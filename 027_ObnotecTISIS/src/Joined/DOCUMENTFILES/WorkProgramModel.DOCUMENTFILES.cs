// The names under which the work program document reads the part model (050) and
// the CAM project (005): a generated template (one made from a CAM project), the template's program
// number and part informations, the assembly date of a part, a tool's transponder data (its
// identification), an article's tool-life number, a direction's radius (R), a project's master part.
using System;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Document.DocumentFeatures;

namespace Obnotec.TISIS.Document
{
    internal static class WorkProgramModelExtensions
    {
        extension(PartTemplate _Template)
        {
            /// <summary>A template generated from a CAM project (its file is a project file).</summary>
            public bool IsGenerated
            {
                get
                {
                    return !string.IsNullOrEmpty(_Template.FilePath)
                        && string.Equals(System.IO.Path.GetExtension(_Template.FilePath), CAMProjectManager.PROJECT_FILE_EXTENSION, StringComparison.OrdinalIgnoreCase);
                }
            }

            /// <summary>The number in the template's program name (O1234 -> 1234); 0 when it has none.</summary>
            public int ProgramNumber
            {
                get
                {
                    string digits = new string((_Template.ProgramName ?? "").Where(char.IsDigit).ToArray());
                    int number;
                    return int.TryParse(digits, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
                }
            }

            /// <summary>The part informations a part made from the template starts with.</summary>
            public PartInfos PartInfos
            {
                get
                {
                    PartInfos infos = new PartInfos();
                    infos.MachineType = _Template.MachineType;
                    infos.MachineSubtype = _Template.MachineSubtype;
                    infos.Unit = _Template.Unit;
                    infos.TemplateName = _Template.Name;
                    infos.TemplatePosition = _Template.Position;
                    return infos;
                }
            }
        }

        extension(PartInfos _Infos)
        {
            /// <summary>Copies the template values (machine, unit, template name and position) of the other informations.</summary>
            public void UpdateFrom(PartInfos _Other)
            {
                _Infos.MachineType = _Other.MachineType;
                _Infos.MachineSubtype = _Other.MachineSubtype;
                _Infos.Unit = _Other.Unit;
                _Infos.TemplateName = _Other.TemplateName;
                _Infos.TemplatePosition = _Other.TemplatePosition;
            }

            /// <summary>The date the part was assembled (the informations' Date).</summary>
            public DateTime AssemblyDate
            {
                get
                {
                    DateTime date;
                    return DateTime.TryParse(_Infos.Date, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
                }
                set { _Infos.Date = value.ToString("d", CultureInfo.CurrentCulture); }
            }
        }

        extension(Tool _Tool)
        {
            /// <summary>True when the tool carries identification data read from its transponder.</summary>
            public bool HasTransponderData
            {
                get
                {
                    ToolIdentification id = _Tool.Identification;
                    return id != null && (!string.IsNullOrEmpty(id.Code) || !string.IsNullOrEmpty(id.Dms));
                }
            }
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The tool-life (code) catalog number of the article: its physical article identifier.</summary>
            public int ArtTLife
            {
                get { return _Article.PhysicalArticleIdentifier; }
            }
        }

        extension(Obnotec.DNCLib.TIWX.Data.Direction _Direction)
        {
            /// <summary>The radius of the direction (R).</summary>
            public double Radius
            {
                get { return _Direction.R; }
            }
        }

        extension(CAMProjectManager _Manager)
        {
            /// <summary>The project of the file (<see cref="CAMProjectManager.Open(string)"/>).</summary>
            public CAMProject GetProject(string _Path)
            {
                return _Manager.Open(_Path);
            }
        }

        extension(CAMProject _Project)
        {
            /// <summary>The part of the project (the DNCLib part file it describes).</summary>
            public PartFile MasterPart
            {
                get { return _Project.PartFile; }
            }
        }

        extension(DocumentAnalyzer _Analyzer)
        {
            /// <summary>Analyzes the document's ISO code (<see cref="DocumentAnalyzer.AnalyzeIsoCodeAsync"/>).</summary>
            public System.Threading.Tasks.Task AnalyzeAsync(Guid _AnalyzeID, System.Windows.Threading.Dispatcher _Dispatcher)
            {
                return _Analyzer.AnalyzeIsoCodeAsync(_AnalyzeID, _Dispatcher);
            }
        }
    }

    /// <summary>Registers a feature on a program document.</summary>
    internal static class DocumentFeatureManager
    {
        public static void RegisterFeature(ProgramDocumentBase _Document, DocumentPostProcessing _Feature)
        {
            _Document.PostProcessingFeatures.Add(_Feature);
        }
    }
}
