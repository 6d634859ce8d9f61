/*
 * Pairs a left and a right Tool, together with their geometries, for side-by-side comparison.
 * Initialize matches geometries from both tools by GeometryNumber into CompareGeometry rows. A row
 * whose geometry exists on one side only gets an empty Geometry on the other side. Initialize then
 * sets each row's diff flag and sorts the rows by GeometryPosition. Diff fills ListDiffs from
 * ArticleToolsDiff when both tools are not empty. Copy clones one tool onto the other side and
 * then calls Update, which rebuilds the geometry rows from the copied tool. Both collections are
 * tied to the item's CommandManager, both at InitializeTrackable and whenever they are replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mono.Options;

using System.Windows.Media;

using Obnotec.TISIS.Common.Utils;
using Obnotec.TISIS.CommandManager;

using System.Windows;

using Obnotec.TISISDiff.Compare;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;

using Environment = System.Environment;
using Colors = System.Windows.Media.Colors;

using Obnotec.TISIS.Localization;

using System.Xml.Schema;
using System.Xml.Serialization;


namespace Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem
{
    public class CompareTools : CompareItem
    {
        #region trackable Properties  

        public bool IsDiffTool
        {
            get { return isDiffTool;  }
            set
            {
                var oldValue = isDiffTool;
                isDiffTool= value;
                OnPropertyChanged("IsDiffTool", oldValue, value);
            }
        }

        public Items.Article LeftArticle
        {
            get { return leftArticle; }
            set
            {
                leftArticle = value;
            }
        }

        public Items.Article RightArticle
        {
            get { return rightArticle; }
            set
            {
                rightArticle = value;
            }
        }

        public bool MakeDiff
        {
            get { return makeDiff; }
            set
            {
                makeDiff = value;
            }
        }

        public int ToolPosition
        {
            get { return toolPosition; }
            set
            {
                toolPosition = value;
            }
        }

        /// <summary>
        /// Replacing the collection hooks the new one into the current CommandManager before
        /// notifying. A null value fails at the InitializeTrackable call, since that call runs on
        /// the new field value.
        /// </summary>
        public ObservableTrackableCollection<string> ListDiffs
        {
            get { return listDiffs; }
            set
            {
                var oldValue = listDiffs;
                listDiffs = value;
                this.listDiffs.InitializeTrackable(this.CommandManager);
                OnPropertyChanged("ListDiffs", oldValue, value);
            }
        }

        /// <summary>
        /// Same rule as ListDiffs: each replacement collection is initialized with the
        /// CommandManager, so rebuilding it in Initialize or Update keeps it tracked.
        /// </summary>
        public ObservableTrackableCollection<CompareGeometry> CompareGeometries
        {
            get { return compareGeometries; }
            set
            {
                var oldValue = compareGeometries;
                compareGeometries = value;
                this.compareGeometries.InitializeTrackable(this.CommandManager);
                OnPropertyChanged("CompareGeometries", oldValue, value);
            }
        }

        public override SolidColorBrush Color
        {
            get { return color; }
            set
            {
                var oldValue = color;
                color = value;
                OnPropertyChanged("Color", oldValue, value);
            }
        }

        public Tool LeftTool
        {
            get { return leftTool; }
            set
            {
                var oldValue = leftTool;
                leftTool = value;
                OnPropertyChanged("LeftTool", oldValue, value);
            }
        }

        public Tool RightTool
        {
            get { return rightTool; }
            set
            {
                var oldValue = rightTool;
                rightTool = value;
                OnPropertyChanged("RightTool", oldValue, value);
            }
        }


        #endregion

        #region Fields  

        private Tool leftTool;
        private Tool rightTool;

        private ObservableTrackableCollection<CompareGeometry> compareGeometries = new ObservableTrackableCollection<CompareGeometry>();
        private SolidColorBrush color;
        private ObservableTrackableCollection<string> listDiffs = new ObservableTrackableCollection<string>();

        private bool isDiffTool = false;
        private Article leftArticle;
        private Article rightArticle;
        private bool makeDiff;
        private int toolPosition;



        #endregion

        #region Public methods  

        /// <summary>
        /// A ToolPosition of -1 means no position has been taken from a tool yet; Initialize uses
        /// this to let the right tool supply the position when the left tool did not.
        /// </summary>
        public CompareTools() : base()
        {
            this.ToolPosition = -1;
            this.IsDiffTool = false;
            this.CompareGeometries = new ObservableTrackableCollection<CompareGeometry>();
            this.ListDiffs = new ObservableTrackableCollection<string>();
        }

        /// <summary>
        /// Passes the CommandManager on to both collections, so changes to their contents are
        /// tracked with this item.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            this.CompareGeometries.InitializeTrackable(_CommandManager);
            this.ListDiffs.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Order matters here. Left geometries are added first with empty right counterparts, and
        /// right geometries are then merged into them. A null tool on either side is replaced by a
        /// new empty Tool, so later code can rely on both tools being set.
        /// </summary>
        public override void Initialize()
        {
            if (this.LeftTool != null)
            {
                this.LeftTool.InitializeTrackable(CommandManager);
                if (this.LeftTool.IsNotNull)
                {
                    this.ToolPosition = this.LeftTool.ToolPosition;
                }

                // Each left geometry starts with a placeholder right Geometry; a matching right
                // geometry replaces the placeholder in the next block.
                foreach (Items.Geometry geometry in this.LeftTool.Geometries)
                {
                    // When RightTool is null, each row gets its own new empty Tool here; the
                    // RightTool property itself is only filled later in the else branch below.
                    Tool rightTool = this.RightTool ??  new Tool();
                    this.CompareGeometries.Add(new CompareGeometry { LeftGeometry = geometry, RightGeometry = new Items.Geometry(), LeftTool = this.LeftTool, RightTool = rightTool });
                }
            }
            else
            {
                this.LeftTool = new Tool();
                this.LeftTool.InitializeTrackable(CommandManager);
            }
            if (this.RightTool != null)
            {
                this.RightTool.InitializeTrackable(CommandManager);

                if (this.ToolPosition == -1)
                {
                    if (this.RightTool.IsNotNull)
                    {
                        this.ToolPosition = this.RightTool.ToolPosition;
                    }
                }

                // This is a working copy of the right geometries. Matched items are removed from
                // it rather than from RightTool.Geometries, which is still being enumerated.
                // Whatever is left afterwards is the right-only geometries.
                ObservableTrackableCollection<Items.Geometry> rightGeometries = new ObservableTrackableCollection<Items.Geometry>(this.RightTool.Geometries);
                foreach (Items.Geometry geometry in this.RightTool.Geometries)
                {
                    for (int i = 0; i < this.CompareGeometries.Count; i++)
                    {
                        CompareGeometry compareGeometry = this.CompareGeometries.ElementAt(i);
                        if(compareGeometry.LeftGeometry != null)
                        { 
                            // Matching is by GeometryNumber. For example, left numbers 1 and 2
                            // with right numbers 2 and 3 give three rows: (1, empty), (2, 2) and
                            // (empty, 3).
                            if (compareGeometry.LeftGeometry.GeometryNumber == geometry.GeometryNumber)
                            { 
                                compareGeometry.RightGeometry = geometry;
                                compareGeometry.RightTool = this.RightTool;
                                bool bresult = rightGeometries.Remove(geometry);
                            }
                        }
                    }
                }

                // Each right geometry without a left partner gets a row with an empty left
                // Geometry.
                foreach (Items.Geometry geometry in rightGeometries)
                {
                    Tool leftTool = this.LeftTool ?? new Tool();
                    this.CompareGeometries.Add(new CompareGeometry { RightGeometry = geometry, LeftGeometry = new Items.Geometry(), LeftTool = leftTool, RightTool = this.RightTool });
                }
            }
            else
            {
                this.RightTool = new Tool();
                this.RightTool.InitializeTrackable(CommandManager);
            }

            if (this.MakeDiff == true)
            {
                this.Diff();
            }
            // Rows are diffed at geometry level only when both tools have the same ToolNumber. For
            // example, tools 5 and 5 enable row diffs, while tools 5 and 7 do not.
            bool bMakeDiff=  (this.LeftTool != null && this.RightTool != null) && this.LeftTool.ToolNumber == this.RightTool.ToolNumber;
            foreach (CompareGeometry compareGeometry in this.CompareGeometries)
            {
                 compareGeometry.MakeDiff = bMakeDiff;
                compareGeometry.Initialize();
                compareGeometry.InitializeTrackable(CommandManager);

            }
            // Sorting builds a new collection; assigning it through the setter re-initializes it
            // with the CommandManager and raises a change notification.
            var SortedComparedGeometries=this.CompareGeometries.OrderBy(x => x.GeometryPosition);
            this.CompareGeometries = new ObservableTrackableCollection<CompareGeometry>(SortedComparedGeometries);

        }

        /// <summary>
        /// Needs both tools to be set, which Initialize ensures. ListDiffs is replaced only when
        /// neither tool is empty, so otherwise it keeps its previous content.
        /// </summary>
        public override void Diff()
        {
            if (this.LeftTool.IsNotNull)
            {
                if (this.RightTool.IsNotNull)
                {
                    ArticleToolsDiff articleToolsDiff = new ArticleToolsDiff(this);

                    this.ListDiffs = new ObservableTrackableCollection<string>(articleToolsDiff.GetDiff());
                    
                }
            }
        }

        /// <summary>
        /// Direction 0 copies left to right, and direction 1 copies right to left. The copy stops
        /// with a message when the target article is empty but the source article number is not 0.
        /// Any other direction copies nothing, but Update still clears the geometry rows.
        /// </summary>
        public override void Copy(int _Direction)
        {

            if (_Direction == 0)
            {
                if (!this.RightArticle.IsNotNull)
                {
                    if (this.LeftArticle.ArticleNumber != 0)
                    {
                        MessageBoxResult result=MessageBox.Show(LocalizationManager.GetLocalizedString("TISISDiff_EmptyArticle", false));
                        return;
                    }
                }
                // The target tool becomes a clone of the source tool; Update below then rebuilds
                // the geometry lists and rows.
                this.RightTool = (Tool)this.LeftTool.Clone(); ;
            }
            else if (_Direction == 1)
            {
                if (!this.LeftArticle.IsNotNull)
                {
                    if (this.RightArticle.ArticleNumber != 0)
                    {
                        MessageBox.Show(LocalizationManager.GetLocalizedString("TISISDiff_EmptyArticle", false));
                        return;
                    }
                }
                this.LeftTool = (Tool)this.RightTool.Clone(); ;
            }
            // Rebuilds the geometry rows to match the copied tool before the tool-level diff is
            // recomputed.
            this.Update(_Direction);

            if (this.MakeDiff == true)
            {
                this.Diff();
            }
        }

        /// <summary>
        /// Clears all rows, then rebuilds them from one tool's geometries. Each geometry is cloned
        /// into the other tool's new, empty geometry list. Each row is initialized and diffed at
        /// once, so the rows are not sorted by GeometryPosition here.
        /// </summary>
        public override void Update(int _Direction)
        {
            this.CompareGeometries = new ObservableTrackableCollection<CompareGeometry>();

            if (_Direction == 0)
            {
                // For direction 0, the left tool's geometries are rebuilt as clones of the right
                // tool's geometries.
                this.LeftTool.Geometries = new ObservableTrackableCollection<Items.Geometry>();
                foreach (Items.Geometry geometry in this.RightTool.Geometries)
                {
                    Items.Geometry leftGeometry = (Items.Geometry)geometry.Clone();
    
                    this.LeftTool.Geometries.Add(leftGeometry);
                    CompareGeometry compareGeometry = new CompareGeometry { RightGeometry = geometry, LeftGeometry = leftGeometry, LeftTool = this.LeftTool, RightTool = this.RightTool };
                    compareGeometry.InitializeTrackable(this.CommandManager);

                    compareGeometry.Diff();
                    this.CompareGeometries.Add(compareGeometry);
                }
            }
            else if (_Direction == 1)
            {
                // For direction 1, the right tool's geometries are rebuilt from clones of the left
                // tool's geometries. Each row pairs a left geometry with a clone of it.
                this.RightTool.Geometries = new ObservableTrackableCollection<Items.Geometry>();

                foreach (Items.Geometry geometry in this.LeftTool.Geometries)
                {                  
                    Items.Geometry rightGeometry = (Items.Geometry)geometry.Clone();
                    this.RightTool.Geometries.Add((Items.Geometry)geometry.Clone());
                    CompareGeometry compareGeometry = new CompareGeometry { RightGeometry = rightGeometry, LeftGeometry = geometry, LeftTool = this.LeftTool, RightTool = this.RightTool };
                    compareGeometry.InitializeTrackable(this.CommandManager);
                    compareGeometry.Diff();
                    this.CompareGeometries.Add(compareGeometry);
                }
            }
        }

        #endregion

    }
}
