// What the document tool manager (DocumentToolManager.ArticleOrderByPosition/.UpdateArticlePosition/.EditToolNumber/.PresetGeometry) reads on the part's
// tool model and on its document: the tool system of a catalogue (the document's tool system on the
// catalogue's path), the catalogue of an article (the catalogue holding it), the load of a part read
// from a text and the deletion of its temporary files, the machine the tool identification works
// with (RFIDMachineType: the document's machine; a magazine machine is one with the open pole
// magazine functionality) and the reader of the tracked cycle (IsY1: its source is not in the code, throwing).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using DbToolSystem = Obnotec.TISIS.Database.ToolSystem;

namespace Obnotec.TISIS.Document
{
    public static class DocumentToolModelExtensions
    {
        private static readonly ConditionalWeakTable<PartFile, List<string>> s_TemporaryFiles = new ConditionalWeakTable<PartFile, List<string>>();

        /// <summary>The program documents open in the main window.</summary>
        private static IEnumerable<ProgramDocumentBase> OpenDocuments
        {
            get
            {
                MainViewModel main = MainViewModel.Instance;
                return main != null && main.Documents != null ? main.Documents.OfType<ProgramDocumentBase>() : Enumerable.Empty<ProgramDocumentBase>();
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>
            /// The tool system of the catalogue: the tool system shown for the document holding the
            /// catalogue whose path (<see cref="DbToolSystem.PathNumber"/>) is the catalogue's path;
            /// null when no open document holds it.
            /// </summary>
            public Obnotec.TISIS.Database.ToolSystem ToolSystem
            {
                get
                {
                    ProgramDocumentBase document = OpenDocuments.FirstOrDefault(d => d.File != null && d.File.ToolCatalogs != null && d.File.ToolCatalogs.Contains(_Catalog));
                    if (document == null || document.ToolSystems == null)
                        return null;
                    return document.ToolSystems.Select(d => d.Toolsystem).FirstOrDefault(t => t != null && t.PathNumber == _Catalog.Path);
                }
            }
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The catalogue of an open document that holds the article (null when none does).</summary>
            public ToolCatalog ToolCatalog
            {
                get
                {
                    return OpenDocuments.Where(d => d.File != null && d.File.ToolCatalogs != null)
                        .SelectMany(d => d.File.ToolCatalogs)
                        .FirstOrDefault(c => c.ToolArticles != null && c.ToolArticles.Contains(_Article));
                }
            }

            /// <summary>The number of the article's tools (<see cref="ToolArticle.Tools"/>).</summary>
            public int ToolCount
            {
                get { return _Article.Tools != null ? _Article.Tools.Count : 0; }
            }
        }

        extension(PartFile _File)
        {
            /// <summary>
            /// Loads a part read from a text: the file takes the current schema (<see cref="PartFile.UpdateVersion"/>);
            /// with <paramref name="_TrackChanges"/> its changes are recorded by a new command manager, with
            /// <paramref name="_ReorganizeArticles"/> its articles are put in order again (<see cref="PartFile.ReorganizeToolArticle"/>).
            /// </summary>
            public void Load(bool _TrackChanges, bool _ReorganizeArticles)
            {
                _File.UpdateVersion();
                if (_TrackChanges)
                    _File.InitializeTrackable(new Obnotec.TISIS.CommandManager.CommandManager());
                if (_ReorganizeArticles)
                    _File.ReorganizeToolArticle();
            }

            /// <summary>The temporary files made for the part (deleted by <see cref="DeleteTemporaryFiles"/>).</summary>
            public List<string> TemporaryFiles
            {
                get { return s_TemporaryFiles.GetValue(_File, _ => new List<string>()); }
            }

            /// <summary>Deletes the temporary files made for the part that still exist.</summary>
            public void DeleteTemporaryFiles()
            {
                List<string> files = s_TemporaryFiles.GetValue(_File, _ => new List<string>());
                foreach (string file in files)
                {
                    if (System.IO.File.Exists(file))
                        System.IO.File.Delete(file);
                }
                files.Clear();
            }
        }

        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            /// <summary>True for a machine with a tool magazine (the open pole magazine functionality is on).</summary>
            public bool IsMagazineMachine()
            {
                bool enabled;
                return _Machine != null && _Machine.MachineFunctionalities != null
                    && _Machine.MachineFunctionalities.TryGetValue(Obnotec.TISIS.Database.EnumFunctionalitiesType.OpenPoleMagazine, out enabled) && enabled;
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The machine the tool identification works with: the document's machine.</summary>
        public Obnotec.TISIS.Database.MachineBase RFIDMachineType
        {
            get { return Machine; }
        }
    }

    /// <summary>Reads which cycle (channel) of the part the user tracks.</summary>
    public sealed class ToolTrackingReader
    {
        /// <summary>True when the tracked cycle is the second one (its catalogue is that of part cycle 2; what it is read from is not in the sources).</summary>
        public bool IsY1
        {
            get { throw new System.NotSupportedException("ToolTrackingReader.IsY1: what the tracked cycle is read from is not in the source."); }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        private readonly ToolTrackingReader m_TrackingReader = new ToolTrackingReader();

        /// <summary>The reader of the cycle the user tracks.</summary>
        public ToolTrackingReader TrackingReader
        {
            get { return m_TrackingReader; }
        }
    }
}
