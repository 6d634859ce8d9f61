/*
 * Groups what the comparison needs about one program: its channel, DNC file, file name, path
 * numbers, tool articles, read-only zones and the editor that shows it. Only the zone and tool
 * lists are created up front. The rest stay null or zero until a caller assigns them, and the
 * editor link is filled by the tab that builds the editors.
 */
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Highlighting;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;
using Obnotec.TISISDiff.DncFile;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.IsoDiff
{
    /// <summary>
    /// Specific Class for Comparaison
    /// </summary>
    public class ExtProgram
    {
        public ExtProgram()
        {
            ReadOnlyZones = new List<TextZoneGroup>();
            ToolArticles = new ObservableTrackableCollection<ToolArticle>();
        }
        private IsoEditor _IsoEditor;
        private IList<TextZoneGroup> _ReadOnlyZones;
        private int _ReferencePath;

        private ProgramChannel _ProgramChannel;

        private ObservableTrackableCollection<ToolArticle> _ToolArticles;

        private ExtDncFileBase _DncFile;
        private string _FileName;
        private int _Path;


        /// <summary>
        /// Get Empty Line for the specified Line
        /// </summary>
        /// <param name="_LineNumber"></param>
        /// <returns></returns>
        public int GetEmptyLinesNumberBeforeLine(int _LineNumber)
        {
            return (from item in IsoEditor.DiffItems where item.Segments.Any(_Item => _Item.IsEmptyLine) select item.LineNumber)
                .ToList().Count(_Number => _Number < _LineNumber);
        }

        #region Variable

        public IsoEditor IsoEditor
        {
            get { return _IsoEditor; }
            set { _IsoEditor = value; }
        }

        public IList<TextZoneGroup> ReadOnlyZones
        {
            get { return _ReadOnlyZones; }
            set { _ReadOnlyZones = value; }
        }

        public int ReferencePath
        {
            get { return _ReferencePath; }
            set { _ReferencePath = value; }
        }

        public ProgramChannel ProgramChannel
        {
            get { return _ProgramChannel; }
            set { _ProgramChannel = value; }
        }

        public ObservableTrackableCollection<ToolArticle> ToolArticles
        {
            get { return _ToolArticles; }
            set { _ToolArticles = value; }
        }

        public ExtDncFileBase DncFile
        {
            get { return _DncFile; }
            set { _DncFile = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public int Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        #endregion

    }
}
