/*
 * Models a three-level side-by-side comparison: a ToolArticleCompare holds PositionCompares, each
 * of which holds ToolCompares, and every node keeps a left and a right object of the same kind.
 * CopyToRight and CopyToLeft overwrite one side's compared fields with the other's and then
 * recurse into the children, so one copy at article level reconciles the whole subtree.
 * SameLeftRightItem works bottom-up: it asks every child first, then compares the node's own
 * fields, and stores the outcome in SameItem. Object-valued setters call InitializeTrackable on
 * the new value with the current CommandManager before reporting old and new values through
 * OnPropertyChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Views.ArticleView
{
    /// <summary>
    /// Common contract for a comparison row: SameLeftRightItem recomputes SameItem from the data,
    /// and the two copy methods make both sides equal in exactly the fields that comparison checks.
    /// </summary>
    public abstract class ItemCompare : TrackableBase
    {
        public abstract bool Selected { get; set; }
        public abstract bool SameItem { get; set; }
        public abstract void CopyToRight();
        public abstract void CopyToLeft();
        public abstract bool SameLeftRightItem();

        protected ItemCompare()
        {
        }
    }

    /// <summary>
    /// Middle level of the tree: compares one position's number on both sides and owns the tool
    /// comparisons under it. IsExpanded takes no part in comparing or copying.
    /// </summary>
    public class PositionCompare : ItemCompare
    {
        private Position leftPosition;
        private Position rightPosition;
        private bool sameItem;
        private ObservableTrackableCollection<ToolCompare> toolCompares;
        private bool selected;
        private bool isExpanded;
        /// <summary>
        /// The tool collection exists from construction, so the copy methods and SameLeftRightItem
        /// can enumerate it even when no tools were added.
        /// </summary>
        public PositionCompare()
        {
            this.ToolCompares = new ObservableTrackableCollection<ToolCompare>();
            this.IsExpanded = false;
        }

        /// <summary>
        /// LeftPosition and RightPosition must already be assigned when this runs, because both are
        /// dereferenced without a null check.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            this.ToolCompares.InitializeTrackable(_CommandManager);
            this.LeftPosition.InitializeTrackable(_CommandManager);
            this.RightPosition.InitializeTrackable(_CommandManager);
            this.ToolCompares.InitializeTrackable(_CommandManager);
        }

        public Position LeftPosition
        {
            get
            {
                return this.leftPosition;
            }
            // Assigning null throws here, since InitializeTrackable is called on the new value
            // before the change is reported; the same holds for every object-valued setter in this
            // file.
            set
            {
                Position oldValue = this.leftPosition;
                this.leftPosition = value;
                (this.leftPosition).InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.LeftPosition), oldValue, value);
            }
        }

        public Position RightPosition
        {
            get
            {
                return this.rightPosition;
            }
            set
            {
                Position oldValue = this.rightPosition;
                this.rightPosition = value;
                (this.rightPosition).InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.RightPosition), oldValue, value);
            }
        }

        public ObservableTrackableCollection<ToolCompare> ToolCompares
        {
            get
            {
                return this.toolCompares;
            }
            set
            {
                ObservableTrackableCollection<ToolCompare> oldValue = this.toolCompares;
                this.toolCompares = value;
                this.toolCompares.InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.ToolCompares), oldValue, value);
            }
        }

        public override bool SameItem
        {
            get
            {
                return this.sameItem;
            }
            set
            {
                bool oldValue = this.sameItem;
                this.sameItem = value;
                this.OnPropertyChanged(nameof(this.SameItem), oldValue, value);
            }
        }

        /// <summary>
        /// The position number is copied first, then each child tool in collection order. SameItem
        /// is then set to true directly rather than recomputed through SameLeftRightItem.
        /// </summary>
        public override void CopyToRight()
        {
            this.RightPosition.PositionNumber = this.LeftPosition.PositionNumber;
            foreach (var i in this.ToolCompares)
            {
                i.CopyToRight();
            }
            this.SameItem = true;
        }
        /// <summary>
        /// Mirror of CopyToRight: the right side's values overwrite the left side's, both at this
        /// level and in every child.
        /// </summary>
        public override void CopyToLeft()
        {
            this.LeftPosition.PositionNumber = this.RightPosition.PositionNumber;
            foreach (var i in this.ToolCompares)
            {
                i.CopyToLeft();
            }
            this.SameItem = true;
        }
        public override bool SameLeftRightItem()
        {
            // The non-short-circuit & makes every ToolCompare run its own comparison and refresh
            // its SameItem, even after an earlier one has failed. An empty ToolCompares yields
            // true, which leaves the result to the position numbers. For tools [same, different,
            // same], all three are evaluated and the result is false.
            bool same = (this.ToolCompares.Aggregate(true, (x, y) => x & y.SameLeftRightItem()));
            if (same)
            {
                // The position number is compared only when all tools match, since otherwise the
                // result is already false.
                same = (this.LeftPosition.PositionNumber == this.RightPosition.PositionNumber);
            }
            this.SameItem = same;
            return same;
        }

        public override bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                bool oldValue = this.selected;
                this.selected = value;
                this.OnPropertyChanged(nameof(this.Selected), oldValue, value);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }
            // Expansion state is reported through PerformPropertyChangeWithoutCommand with no old
            // value, unlike the compared properties, which go through OnPropertyChanged.
            set
            {
                this.isExpanded = value;
                this.PerformPropertyChangeWithoutCommand(nameof(this.IsExpanded));
            }
        }
    }

    /// <summary>
    /// Top of the comparison tree: compares an article's number and description and owns the
    /// positions under it, so its copy and compare calls cascade through the positions down to the
    /// tools.
    /// </summary>
    public class ToolArticleCompare : ItemCompare
    {
        private GenericToolArticle leftToolArticle;
        private GenericToolArticle rightToolArticle;
        private bool sameItem;
        private ObservableTrackableCollection<PositionCompare> positionCompares;
        private bool selected;
        public ToolArticleCompare()
        {
            this.PositionCompares = new ObservableTrackableCollection<PositionCompare>();
        }

        /// <summary>
        /// LeftToolArticle and RightToolArticle must be assigned before this call, because both are
        /// dereferenced.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            this.PositionCompares.InitializeTrackable(_CommandManager);
            this.LeftToolArticle.InitializeTrackable(_CommandManager);
            this.RightToolArticle.InitializeTrackable(_CommandManager);
        }

        public GenericToolArticle LeftToolArticle
        {
            get
            {
                return this.leftToolArticle;
            }
            set
            {
                GenericToolArticle oldValue = this.leftToolArticle;
                this.leftToolArticle = value;
                (this.leftToolArticle).InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.LeftToolArticle), oldValue, value);
            }
        }

        public GenericToolArticle RightToolArticle
        {
            get
            {
                return this.rightToolArticle;
            }
            set
            {
                GenericToolArticle oldValue = this.rightToolArticle;
                this.rightToolArticle = value;
                (this.rightToolArticle).InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.RightToolArticle), oldValue, value);
            }
        }

        public ObservableTrackableCollection<PositionCompare> PositionCompares
        {
            get
            {
                return this.positionCompares;
            }
            set
            {
                ObservableTrackableCollection<PositionCompare> oldValue = this.positionCompares;
                this.positionCompares = value;
                this.positionCompares.InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.PositionCompares), oldValue, value);
            }
        }

        public override bool SameItem
        {
            get
            {
                return this.sameItem;
            }
            set
            {
                bool oldValue = this.sameItem;
                this.sameItem = value;
                this.OnPropertyChanged(nameof(this.SameItem), oldValue, value);
            }
        }

        /// <summary>
        /// Copies Number and Description, then every position and, through each position, every
        /// tool, so one call reconciles all of the article's nested data toward the right side.
        /// </summary>
        public override void CopyToRight()
        {
            this.RightToolArticle.Number = this.LeftToolArticle.Number;
            this.RightToolArticle.Description = this.LeftToolArticle.Description;
            foreach (var i in this.PositionCompares)
            {
                i.CopyToRight();
            }
            this.SameItem = true;
        }
        public override void CopyToLeft()
        {
            this.LeftToolArticle.Number = this.RightToolArticle.Number;
            this.LeftToolArticle.Description = this.RightToolArticle.Description;
            foreach (var i in this.PositionCompares)
            {
                i.CopyToLeft();
            }
            this.SameItem = true;
        }
        public override bool SameLeftRightItem()
        {
            // Same bottom-up pattern as PositionCompare: every position is evaluated, and each of
            // those evaluates all of its tools, so one call refreshes SameItem across the subtree
            // before the article's own fields are compared.
            bool same = (this.PositionCompares.Aggregate(true, (x, y) => x & y.SameLeftRightItem()));
            if (same)
            {
                // Both Number and Description must be equal; a match in only one of them leaves
                // the article marked as different.
                same = ((this.LeftToolArticle.Number == this.RightToolArticle.Number) && (this.LeftToolArticle.Description == this.RightToolArticle.Description));
            }
            this.SameItem = same;
            return same;
        }

        public override bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                bool oldValue = this.selected;
                this.selected = value;
                this.OnPropertyChanged(nameof(this.Selected), oldValue, value);
            }
        }
    }

    /// <summary>
    /// Leaf of the comparison tree: compares a tool's number, numbering, position and machine
    /// geometry. It has no children, so its copy and compare calls end the recursion.
    /// </summary>
    public class ToolCompare : ItemCompare
    {
        private Tool leftTool;
        private Tool rightTool;
        private bool sameItem;
        private bool selected;
        public ToolCompare()
        {

        }

        /// <summary>
        /// LeftTool and RightTool must be assigned before this call, because both are dereferenced.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            this.LeftTool.InitializeTrackable(_CommandManager);
            this.RightTool.InitializeTrackable(_CommandManager);
        }

        public Tool LeftTool
        {
            get
            {
                return this.leftTool;
            }
            set
            {
                Tool oldValue = this.leftTool;
                this.leftTool = value;
                (this.leftTool).InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.LeftTool), oldValue, value);
            }
        }

        public Tool RightTool
        {
            get
            {
                return this.rightTool;
            }
            set
            {
                Tool oldValue = this.rightTool;
                this.rightTool = value;
                (this.rightTool).InitializeTrackable(CommandManager);
                this.OnPropertyChanged(nameof(this.RightTool), oldValue, value);
            }
        }

        public override bool SameItem
        {
            get
            {
                return this.sameItem;
            }
            set
            {
                bool oldValue = this.sameItem;
                this.sameItem = value;
                this.OnPropertyChanged(nameof(this.SameItem), oldValue, value);
            }
        }

        /// <summary>
        /// Copies exactly the seven fields that SameLeftRightItem checks. The MachineGeometry
        /// objects are not replaced, only their Comment and X, Y and Z values, so each side keeps
        /// its own geometry instance.
        /// </summary>
        public override void CopyToRight()
        {
            this.RightTool.ToolNumber = this.LeftTool.ToolNumber;
            this.RightTool.ToolNumbering = this.LeftTool.ToolNumbering;
            this.RightTool.ToolPosition = this.LeftTool.ToolPosition;
            this.RightTool.MachineGeometry.Comment = this.LeftTool.MachineGeometry.Comment;
            this.RightTool.MachineGeometry.XGeometry = this.LeftTool.MachineGeometry.XGeometry;
            this.RightTool.MachineGeometry.YGeometry = this.LeftTool.MachineGeometry.YGeometry;
            this.RightTool.MachineGeometry.ZGeometry = this.LeftTool.MachineGeometry.ZGeometry;

            this.SameItem = true;
        }
        public override void CopyToLeft()
        {
            this.LeftTool.ToolNumber = this.RightTool.ToolNumber;
            this.LeftTool.ToolNumbering = this.RightTool.ToolNumbering;
            this.LeftTool.ToolPosition = this.RightTool.ToolPosition;
            this.LeftTool.MachineGeometry.Comment = this.RightTool.MachineGeometry.Comment;
            this.LeftTool.MachineGeometry.XGeometry = this.RightTool.MachineGeometry.XGeometry;
            this.LeftTool.MachineGeometry.YGeometry = this.RightTool.MachineGeometry.YGeometry;
            this.LeftTool.MachineGeometry.ZGeometry = this.RightTool.MachineGeometry.ZGeometry;

            this.SameItem = true;
        }
        public override bool SameLeftRightItem()
        {
            bool same = true;
            // The tool number, numbering, position and comment must be equal under ==, while X, Y
            // and Z geometry may differ by less than 0.000001. For example, left X 25.0000004
            // against right X 25.0 differs by 0.0000004 and counts as the same, but 25.00001
            // differs by 0.00001 and does not.
            same = ((this.LeftTool.ToolNumber == this.RightTool.ToolNumber) && (this.LeftTool.ToolNumbering == this.RightTool.ToolNumbering) && (this.LeftTool.ToolPosition == this.RightTool.ToolPosition)
                             && (this.LeftTool.MachineGeometry.Comment == this.RightTool.MachineGeometry.Comment) && (Math.Abs(this.LeftTool.MachineGeometry.XGeometry - this.RightTool.MachineGeometry.XGeometry) < 0.000001)
                             && (Math.Abs(this.LeftTool.MachineGeometry.YGeometry - this.RightTool.MachineGeometry.YGeometry) < 0.000001) && (Math.Abs(this.LeftTool.MachineGeometry.ZGeometry - this.RightTool.MachineGeometry.ZGeometry) < 0.000001));
            this.SameItem = same;
            return same;
        }

        public override bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                bool oldValue = this.selected;
                this.selected = value;
                this.OnPropertyChanged(nameof(this.Selected), oldValue, value);
            }
        }
    }
}
