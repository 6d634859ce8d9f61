/*
 * Keeps one channel's state: its path number, an ISO comparison tab, a tool article tab and the
 * list of programs built from them. GetUpdatePrograms refreshes both tabs first and then rebuilds
 * Programs. The rebuild makes a new ExtProgram for each program of the ISO tab and attaches to it
 * the tool articles whose file name matches. It also swaps the earlier copies for the new ones in
 * their DNC files' program lists. PropertyChanged is raised for TabToolArticle, TabIsoCompare and
 * Path; the other setters raise nothing.
 */
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISISDiff.Diff.IsoDiff;
using Obnotec.TISISDiff.Diff.ToolsDiff;
using Obnotec.TISISDiff.DncFile;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Obnotec.TISISDiff.Views.CanalsView
{
    public class Canal : INotifyPropertyChanged, IDisposable
    {
        private int _Path;
        private TabIsoCompare _TabIsoCompare;
        private TabToolArticle _TabToolArticle;
        /// <summary>
        /// Holds the programs from the last rebuild plus any added through AddProgram since then;
        /// after a rebuild each entry with a DNC file is also listed in that file's Programs.
        /// </summary>
        private List<ExtProgram> _Programs;
        /// <summary>
        /// Stays null until the DncFiles setter is called, since the constructor does not set it.
        /// </summary>
        private List<ExtDncFileBase> _DncFiles;
        private EnumTypeDiff _Type;

        /// <summary>
        /// Goes through the Path property, so PropertyChanged is raised, though no handler can be
        /// attached yet.
        /// </summary>
        public Canal(int _Path)
        {
            this.Path = _Path;
            this.Programs = new List<ExtProgram>();
            this.TabIsoCompare = new TabIsoCompare();
            this.TabToolArticle = new TabToolArticle();
        }

        public List<ExtProgram> Programs
        {
            get { return _Programs; }
            set
            {
                _Programs = value;
            }
        }

        /// <summary>
        /// The tabs are refreshed before the rebuild so it reads their current Programs and
        /// Supports. The same list instance is returned each time, cleared and refilled, so callers
        /// holding it see the new content.
        /// </summary>
        public List<ExtProgram> GetUpdatePrograms()
        {
            this.TabIsoCompare.UpdateProgram();
            this.TabToolArticle.UpdateArticles();
            UpdatePrograms();
            return this.Programs;
        }

        private void UpdatePrograms()
        {
            // Old copies are removed from their DNC files before the list is cleared; otherwise
            // each rebuild would leave another stale copy in every file.
            foreach (var old in this.Programs)
            {
                old.DncFile?.Programs.Remove(old);
            }
            this.Programs.Clear();
            foreach (var program in this.TabIsoCompare.Programs)
            {
                var dncFile = program.DncFile;
                var prog = new ExtProgram();
                prog.DncFile = dncFile;
                prog.FileName = program.FileName;
                prog.Path = this.Path;
                prog.ReferencePath = program.ReferencePath;
                // The editor is shared: the DNC file now holds only this program, and saving its
                // zones reads their lines from the editor.
                prog.IsoEditor = program.IsoEditor;
                // A new list is built, so adding or removing zone groups on this program's list
                // does not change the tab program's list.
                prog.ReadOnlyZones = new List<ISOTextEditor.Data.TextZoneGroup>(program.ReadOnlyZones);
                prog.ProgramChannel = (ProgramChannel)program.ProgramChannel.Clone();
                // Whatever the ExtProgram constructor put in ToolArticles is dropped, so the list
                // holds only matched articles.
                prog.ToolArticles.Clear();
                // Every support is searched, so two supports with articles for the same file name
                // both contribute, in support order.
                foreach (var tabfile in this.TabToolArticle.Supports)
                {
                    foreach (var article in tabfile.ExtToolArticles)
                    {
                        if (prog.FileName.Equals(article.FileName))
                        {
                            // Returns null when the page article is marked empty; such articles
                            // are skipped rather than added as null.
                            var att = GetArticleForSave(article.SaveArticle);
                            if (att != null)
                            {
                                prog.ToolArticles.Add(att);
                            }
                        }
                    }
                }
                this.Programs.Add(prog);
                // Each rebuild appends the new program to its DNC file, from which the copy of an
                // earlier rebuild was removed above; a program without a DNC file is only kept in
                // Programs.
                dncFile?.Programs.Add(prog);
            }
        }

        /// <summary>
        /// Converts a comparison-page article into a ToolArticle for saving and returns null when
        /// the article's IsNotNull is false. Tools and geometries whose IsNotNull is false are
        /// skipped. For example, a page article with three tools, the middle one empty, gives a
        /// ToolArticle with two tools.
        /// </summary>
        private ToolArticle GetArticleForSave(Obnotec.TISISDiff.Diff.ToolsDiff.Items.Article articlepage)
        {
            ToolArticle res = null;
            if (articlepage.IsNotNull)
            {
                res = new ToolArticle();
                res.Number = articlepage.ArticleNumber;
                res.Description = articlepage.Description;
                res.PathNumber = articlepage.PathNumber;
                res.Position = articlepage.PositionArticle;
                res.PositionDescription = articlepage.PositionDescription;
                // Copies the locations into a new collection instead of sharing the page's one.
                res.ReferenceLocations = new ObservableTrackableCollection<string>(articlepage.ReferenceLocations);
                foreach (var tool in articlepage.Tools)
                {
                    if (tool.IsNotNull)
                    {
                        var t = new Tool();
                        t.IsActive = tool.IsActive;
                        t.ToolNumber = tool.ToolNumber;
                        t.ToolPosition = tool.ToolPosition;
                        t.ToolNumbering = tool.ToolNumbering;
                        t.ToolType = tool.ToolType;
                        foreach (var geometry in tool.Geometries)
                        {
                            if (geometry.IsNotNull)
                            {
                                var g = new Geometry();
                                g.Comment = geometry.Comment;
                                g.FourthGeometry = geometry.FourthGeometry;
                                g.GeometryNumber = geometry.GeometryNumber;
                                g.Quadrant = geometry.Quadrant;
                                g.Radius = geometry.Radius;
                                g.X = geometry.X;
                                g.Y = geometry.Y;
                                g.Z = geometry.Z;
                                t.Geometries.Add(g);
                            }
                        }
                        res.Tools.Add(t);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Adds to the tab and to the list. The next GetUpdatePrograms replaces this instance with
        /// a rebuilt copy and removes it from its DNC file's Programs.
        /// </summary>
        public void AddProgram(ExtProgram _Program)
        {
            this.TabIsoCompare.AddProgram(_Program);
            this.Programs.Add(_Program);
        }

        public List<ExtDncFileBase> DncFiles
        {
            get { return _DncFiles; }
            set
            {
                _DncFiles = value;
            }
        }

        public TabToolArticle TabToolArticle
        {
            get { return _TabToolArticle; }
            set
            {
                _TabToolArticle = value;
                this.OnPropertyChanged("TabToolArticle");
            }
        }

        public TabIsoCompare TabIsoCompare
        {
            get { return _TabIsoCompare; }
            set
            {
                _TabIsoCompare = value;
                this.OnPropertyChanged("TabIsoCompare");
            }
        }

        public int Path
        {
            get { return _Path; }
            set
            {
                _Path = value;
                this.OnPropertyChanged("Path");
            }
        }

        public EnumTypeDiff Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Only the ISO comparison tab is disposed here.
        /// </summary>
        public void Dispose()
        {
            this.TabIsoCompare.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(String _PropertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handle = PropertyChanged;
            if (handle != null)
            {
                handle(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
