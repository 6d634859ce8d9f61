/*
 * Holds a parsed part: its info record, its programs and the text it came from, and binds them to
 * one command manager for change tracking. Assigning Informations or Programs binds the new value
 * to the current CommandManager, then raises a change notification with the old and new values.
 * InitializeTrackable repeats that binding for everything already held, after the base class has
 * taken the new manager. The tool-article methods work through the programs: one pushes a list
 * into each program, one regroups all articles by path number, and one routes a single article to
 * the program whose path matches.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    public class DNCFile:TrackableBase
    {
        #region Fields
        private PartInfos m_Informations;
        private string m_OriginalText;
        private ObservableTrackableCollection<Program> m_Programs;
        #endregion

        #region Ctor
        public DNCFile()
        {
            // Assigned through the setters, so both objects get the same InitializeTrackable call
            // that any later assignment gets.
            this.Programs = new ObservableTrackableCollection<Program>();
            this.Informations =  new PartInfos();
        }
        #endregion

        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            // The base call runs first, so this.CommandManager already holds the new manager when
            // it is handed to the children below.
            base.InitializeTrackable(_CommandManager);

            this.Informations.InitializeTrackable(this.CommandManager);
            this.Programs.InitializeTrackable(this.CommandManager);
            foreach (Program prg in this.Programs)
            {
                prg.InitializeTrackable(this.CommandManager);
            }
        }
       
        #region Properties
        public PartInfos Informations
        {
            get { return m_Informations; }
            set
            {
                PartInfos oldValue = m_Informations;
                m_Informations = value;
                m_Informations.InitializeTrackable(this.CommandManager);
                OnPropertyChanged("Informations", oldValue, value);
            }
        }

        public ObservableTrackableCollection<Program> Programs
        {
            get { return m_Programs; }
            set
            {
                var oldValue = m_Programs;
                m_Programs = value;
                // The incoming collection and every program already in it are bound to this file's
                // current manager before the change is announced.
                m_Programs.InitializeTrackable(this.CommandManager);
                foreach (Program prg in m_Programs)
                {
                    prg.InitializeTrackable(this.CommandManager);
                }
                OnPropertyChanged("Programs", oldValue, value);
            }
        }

        internal string OriginalText
        {
            get { return m_OriginalText; }
            set { m_OriginalText = value; }
        }
        #endregion

        public void UpdateToolArticle(ObservableCollection<ToolArticle> _ToolArticles)
        {
            // The same list is passed to each program's UptadeToolArticle.
            foreach (Program prg in this.Programs)
            {
                prg.UptadeToolArticle(_ToolArticles);
            }
        }

        public void ReorganizeToolArticle()
        {
            // Max throws on an empty Programs collection. Buckets exist only for paths 1 to the
            // highest program path, so every program's Path must lie in that range. Articles with
            // a PathNumber outside 0 to that maximum are dropped. Example: program A with Path 1
            // holds articles with PathNumber 1, 2 and 0, and program B with Path 2 holds one with
            // PathNumber 2. Bucket 1 then gets A's path-1 and path-0 articles, and bucket 2 gets
            // both path-2 articles.
            var m_MaxPath = this.Programs.Max(_Prg => _Prg.Path);
            var m_PathToolArt = new Dictionary<int, List<ToolArticle>>();

            for (int path = 1; path <= m_MaxPath; path++)
            {
                m_PathToolArt.Add(path, new List<ToolArticle>());
            }

            foreach (Program prg in this.Programs)
            {
                for (int path = 1; path <= m_MaxPath; path++)
                {
                    var lstToolArt = prg.ToolArticles.Where(_ToolArt => _ToolArt.PathNumber == path).ToList();
                    if (lstToolArt.Count > 0)
                    {
                        m_PathToolArt[path].AddRange(lstToolArt);
                    }
                }

                // Articles with PathNumber 0 are filed under the path of the program that holds
                // them.
                var lstToolArt2 = prg.ToolArticles.Where(_ToolArt => _ToolArt.PathNumber == 0).ToList();
                if (lstToolArt2.Count > 0)
                {
                    m_PathToolArt[prg.Path].AddRange(lstToolArt2);
                }
            }

            foreach (Program prg in this.Programs)
            {
                // Each program gets a new collection built from its path's bucket, so two programs
                // on the same path hold separate collections with the same articles.
                prg.ToolArticles = m_PathToolArt[prg.Path] != null 
                                    ? new ObservableTrackableCollection<ToolArticle>(m_PathToolArt[prg.Path]) 
                                    : new ObservableTrackableCollection<ToolArticle>();
            }            
        }

        public void AddToolArticle(ToolArticle _ToolArticle, ToolArticle _ToolArticleBefore)
        {
            // The article goes to the first program whose Path equals its PathNumber; if no
            // program matches, nothing changes.
            Program prg = this.Programs.FirstOrDefault(p => p.Path == _ToolArticle.PathNumber);
            if (prg != null)
            {
                prg.AddToolArticle(_ToolArticle, _ToolArticleBefore);
            }
        }
    }
}
