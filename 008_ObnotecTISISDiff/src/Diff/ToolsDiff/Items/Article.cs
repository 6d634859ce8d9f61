/*
 * Represents one tool article in a change-tracked form. A ToolArticle is copied into it field by
 * field, its tools are wrapped as Tool objects, and each tracked setter reports the old and new
 * value through OnPropertyChanged. An instance built with the parameterless constructor is a
 * placeholder whose IsNotNull is false. One built from a ToolArticle has IsNotNull true and an
 * image path. InitializeTrackable hands the command manager down to the ReferenceLocations and
 * Tools collections, and Clone produces a copy with its own collections.
 */
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.ToolsDiff.Items
{
    public class Article : TrackableBase, ICloneable
    {

        /// <summary>
        /// The image path is this prefix, then the article number, then ".jpg".
        /// </summary>
        private const string CURRENT_IMAGE_SRC = "/Images/Tool/Articles/";

        private int TheArticleNumber = 0;
        private int ThePathNumber = 0;
        private int ThePositionArticle = 0;
        private int TheID = 0;

        private string TheDescription = null;
        private string ThePositionDescription = null;

        private ObservableTrackableCollection<string> TheReferenceLocations;

        private ObservableTrackableCollection<Tool> TheTools;

        private string TheSourceImage = null;

        /// <summary>
        /// False marks a placeholder article built without a ToolArticle.
        /// </summary>
        private bool TheIsNotNull = false;
        private System.Windows.Media.SolidColorBrush TheBackGroundColor;
        private string TheFileName;

        /// <summary>
        /// Builds a placeholder with a transparent background, IsNotNull false and two empty
        /// collections, so Tools and ReferenceLocations are never null on it.
        /// </summary>
        public Article()
        {
            BackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);
            IsNotNull = false;
            this.Tools = new ObservableTrackableCollection<Tool>();
            this.ReferenceLocations = new ObservableTrackableCollection<string>();

        }

        /// <summary>
        /// BackgroundColor is not set here and stays null. ReferenceLocations is not created here
        /// because Copy replaces it.
        /// </summary>
        public Article(ToolArticle _Article)
        {
            IsNotNull = true;
            // Tools must exist before Copy runs, because Copy appends to it.
            this.Tools = new ObservableTrackableCollection<Tool>();
            // For an article numbered 12, this gives "/Images/Tool/Articles/12.jpg".
            this.SourceImage = CURRENT_IMAGE_SRC + _Article.Number.ToString() + ".jpg";
            this.Copy(_Article);
        }

        /// <summary>
        /// The ReferenceLocations setter does not initialize a new collection with the manager, so
        /// after that collection is replaced, this call or an explicit one, as in Clone, is what
        /// gives it a manager.
        /// </summary>
        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            ReferenceLocations.InitializeTrackable(_CommandManager);
            Tools.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Each scalar goes through its setter, so each one raises a change notification.
        /// ReferenceLocations is replaced by a new collection built from the source list. Tools are
        /// appended to the existing Tools collection, so a second Copy adds the source tools again
        /// instead of replacing them.
        /// </summary>
        public void Copy(ToolArticle _Article)
        {
            ArticleNumber = _Article.Number;
            Description = _Article.Description;
            PathNumber = _Article.PathNumber;
            PositionArticle = _Article.Position;
            PositionDescription = _Article.PositionDescription;
            ReferenceLocations = new ObservableTrackableCollection<string>(_Article.ReferenceLocations);

            foreach (var _tool in _Article.Tools)
            {
                Tool tool = new Tool(_tool);
                // Each new tool receives this article's CommandManager as it stands when Copy
                // runs.
                tool.InitializeTrackable(this.CommandManager);
                Tools.Add(tool);
            }
            
        }

        /// <summary>
        /// MemberwiseClone shares every other field with the original. ReferenceLocations is copied
        /// into a new collection, and Tools is rebuilt, holding clones of the tools whose IsNotNull
        /// is true, so placeholder tools are dropped from the copy.
        /// </summary>
        public object Clone()
        {
            Article clone = this.MemberwiseClone() as Article;
            if (clone != null)
            {
                clone.ReferenceLocations = new ObservableTrackableCollection<string>(ReferenceLocations);
                // The ReferenceLocations setter does not initialize the collection, so the clone's
                // manager, copied from the original by MemberwiseClone, is set on it here.
                clone.ReferenceLocations.InitializeTrackable(clone.CommandManager);
                // Assigning through the setter initializes the empty collection with the clone's
                // manager and replaces the list reference shared with the original.
                clone.Tools = new ObservableTrackableCollection<Tool>();
                foreach (var item in Tools)
                {
                    if (item.IsNotNull)
                    {
                        // Tool.Clone rebuilds its own Geometries, so the copy shares neither tool
                        // objects nor geometry lists with the original.
                        clone.Tools.Add(item.Clone() as Tool);
                    }
                }

            }
            return clone;
        }


        /// <summary>
        /// FileName and ID are plain fields: unlike the other properties, setting them raises no
        /// change notification.
        /// </summary>
        public string FileName

        {
            get { return TheFileName; }
            set { TheFileName = value; }
        }

        public int ID
        {
            get { return TheID; }
            set { TheID = value; }
        }


        /// <summary>
        /// The parameterless constructor sets this to transparent, while the ToolArticle
        /// constructor leaves it null.
        /// </summary>
        public System.Windows.Media.SolidColorBrush BackgroundColor
        {
            get
            {
                return this.TheBackGroundColor;
            }
            set
            {
                // Every tracked setter in this class keeps the previous value, stores the new one,
                // then passes the name, old value and new value to OnPropertyChanged.
                System.Windows.Media.SolidColorBrush saveValue = this.TheBackGroundColor;
                this.TheBackGroundColor = value;
                OnPropertyChanged("BackgroundColor", saveValue, value);
            }
        }


        public bool IsNotNull
        {
            get
            {
                return this.TheIsNotNull;
            }
            set
            {
                bool saveValue = this.TheIsNotNull;
                this.TheIsNotNull = value;
                OnPropertyChanged("IsNotNull", saveValue, value);
            }
        }

        public int ArticleNumber
        {
            get
            {
                return this.TheArticleNumber;
            }
            set
            {
                int saveValue = this.TheArticleNumber;
                this.TheArticleNumber = value;
                OnPropertyChanged("ArticleNumber", saveValue, value);
            }
        }

        public string Description
        {
            get
            {
                return this.TheDescription;
            }
            set
            {
                string saveValue = this.TheDescription;
                this.TheDescription = value;
                OnPropertyChanged("Description", saveValue, value);
            }
        }

        public int PathNumber
        {
            get
            {
                return this.ThePathNumber;
            }
            set
            {
                int saveValue = this.ThePathNumber;
                this.ThePathNumber = value;
                OnPropertyChanged("PathNumber", saveValue, value);
            }
        }

        public int PositionArticle
        {
            get
            {
                return this.ThePositionArticle;
            }
            set
            {
                int saveValue = this.ThePositionArticle;
                this.ThePositionArticle = value;
                OnPropertyChanged("PositionArticle", saveValue, value);
            }
        }

        public string PositionDescription
        {
            get
            {
                return this.ThePositionDescription;
            }
            set
            {
                string saveValue = this.ThePositionDescription;
                this.ThePositionDescription = value;
                OnPropertyChanged("PositionDescription", saveValue, value);
            }
        }

        /// <summary>
        /// Assigning here does not initialize the collection with the command manager, so callers
        /// do that themselves, as InitializeTrackable and Clone do.
        /// </summary>
        public ObservableTrackableCollection<string> ReferenceLocations 
        {
            get
            {
                return this.TheReferenceLocations;
            }
            set
            {
                ObservableTrackableCollection<string> saveValue = this.TheReferenceLocations;
                this.TheReferenceLocations = value;
                OnPropertyChanged("ReferenceLocations", saveValue, value);
            }
        }

        public ObservableTrackableCollection<Tool> Tools
        {
            get
            {
                return this.TheTools;
            }
            set
            {
                ObservableTrackableCollection<Tool> saveValue = this.TheTools;
                this.TheTools = value;
                // The new collection gets this object's current manager before the change is
                // reported. A null value throws a NullReferenceException here, because
                // InitializeTrackable is called on it.
                TheTools.InitializeTrackable(this.CommandManager);
                OnPropertyChanged("Tools", saveValue, value);
            }
        }

        /// <summary>
        /// Only the ToolArticle constructor sets this, so placeholders keep null.
        /// </summary>
        public string SourceImage
        {
            get
            {
                return this.TheSourceImage;
            }
            set
            {
                string saveValue = this.TheSourceImage;
                this.TheSourceImage = value;
                OnPropertyChanged("SourceImage", saveValue, value);
            }
        }

    }
}
