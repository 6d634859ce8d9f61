/*
 * Pairs an incoming tool article with the existing one it would replace, and holds what a WPF view
 * needs to draw and compare them: the sync action, duplicate-number lists, child synchronizers and
 * layout rectangles. The constructor picks Modifying or Deleting from whether a new article
 * exists, then lays out ToolRectangle from the schema helper and places the new and actual article
 * rectangles relative to it. ToolRectangle is shared, order-dependent state. Setting
 * ToolRectangleHeight, NewToolArticleRectangle or ActualToolArticleRectangle each rebuilds it from
 * its current value, so the constructor's assignment order fixes the final layout. Only some
 * setters raise PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Interfaces;
using System.Drawing;
using System.Collections.Generic;
using Geometry = System.Windows.Media.Geometry;

namespace Obnotec.TISIS.Controls.ImportCatalog.Data
{
    public partial class ToolArticleSynchronizer : IToolSynchronizer, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// At least one argument must be non-null: when _NewToolArticle is null, the heights are
        /// read from _ActualToolArticle.ToolSystem instead, and a null actual article is never
        /// checked.
        /// </summary>
        public ToolArticleSynchronizer(ToolArticle _NewToolArticle, ToolArticle _ActualToolArticle)
        {
            NewToolArticle = _NewToolArticle;
            ActualToolArticle = _ActualToolArticle;

            // A missing new article means the existing article is being removed, so the state
            // becomes Deleting rather than Modifying.
            if (NewToolArticle != null)
            {
                ModifyingActual = EnumToolSynchronizerState.Modifying;
            }
            else
            {
                ModifyingActual = EnumToolSynchronizerState.Deleting;
            }

            // Starts empty. Views bound to the collection see items added or removed, but
            // replacing the whole collection through its setter raises no notification.
            ToolSynchronizers = new System.Collections.ObjectModel.ObservableCollection<IToolSynchronizer>();

            PathNumber = (int)EnumGraphicPathType.normal;

            ActualDuplicateToolNumber = new List<int>();
            NewDuplicateToolNumber = new List<int>();
            DuplicateToolNumber = new List<int>();

            NewToolIsDuplicated = false;
            ActualToolIsDuplicated = false;

            // This assignment already rebuilds ToolRectangle from its default empty value, giving
            // (0,0,0,height). The next line overwrites that rebuild, so only the stored height
            // survives.
            ToolRectangleHeight = NewToolArticle != null ? NewToolArticle.ToolSystem.Height : ActualToolArticle.ToolSystem.Height;

            // The position is the helper's view-to-machine hole offset scaled by
            // ToolArticleSchemaConfig.Factor, while the size is the machine hole size unscaled.
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even.
            ToolRectangle = new System.Drawing.Rectangle(System.Convert.ToInt32(ToolArticleSchema.ToolArticleSchemaHelper.ViewImitHoleToMachineImitHole.Left * ToolArticleSchemaConfig.Factor), System.Convert.ToInt32(ToolArticleSchema.ToolArticleSchemaHelper.ViewImitHoleToMachineImitHole.Top * ToolArticleSchemaConfig.Factor), System.Convert.ToInt32(ToolArticleSchema.ToolArticleSchemaHelper.MachineImitHoleSize.Width), System.Convert.ToInt32(ToolArticleSchema.ToolArticleSchemaHelper.MachineImitHoleSize.Height));

            // Placed one ToolRectangle width to the right and 3 units below its bottom, 40 high:
            // ToolRectangle (10,20,50,30) gives (60,53,50,40).
            NewToolArticleRectangle = new System.Drawing.Rectangle(ToolRectangle.Left + ToolRectangle.Width, ToolRectangle.Top + ToolRectangle.Height + 3, ToolRectangle.Width, 40);

            // Reads ToolRectangle after the previous setter has already shifted it. The offset is
            // the new article's tool system height when there is one; otherwise it is the actual
            // article's height plus 3, because the + 3 binds only to the second branch of the
            // conditional. Continuing the example with ToolRectangle at (10,50,100,h), this gives
            // (10, 50 + height, 100, 40), and the setter then shifts ToolRectangle again and
            // widens it to 150.
            ActualToolArticleRectangle = new System.Drawing.Rectangle(ToolRectangle.Left, ToolRectangle.Top + (NewToolArticle != null ? NewToolArticle.ToolSystem.Height : ActualToolArticle.ToolSystem.Height + 3), ToolRectangle.Width, 40);

            // No handler can be attached while the constructor runs, so the notifications raised
            // by these two setters reach no one here.
            CanCompareTool = true;
            DisplayCompareTool = false;
        }

        #endregion Constructors

        #region Public Properties

        public System.Collections.ObjectModel.ObservableCollection<IToolSynchronizer> ToolSynchronizers
        {
            get
            {
                return _ToolSynchronizers;
            }
            set
            {
                _ToolSynchronizers = value;
            }
        }

        public ToolArticle NewToolArticle
        {
            get
            {
                return _NewToolArticle;
            }
            set
            {
                _NewToolArticle = value;
                OnPropertyChanged(_PropertyName: "NewToolArticle");
            }
        }

        public System.Drawing.Rectangle NewToolArticleRectangle
        {
            get
            {
                return _NewToolArticleRectangle;
            }
            set
            {
                _NewToolArticleRectangle = value;
                // Every set moves ToolRectangle down by its own height and widens it to
                // Width + new width. For example, (10,20,50,30) with a new width of 50 becomes
                // (10,50,100,ToolRectangleHeight). Setting this property twice shifts the
                // rectangle twice.
                ToolRectangle = new System.Drawing.Rectangle(this.ToolRectangle.Left, this.ToolRectangle.Top + this.ToolRectangle.Height, this.ToolRectangle.Width + this.NewToolArticleRectangle.Width, this.ToolRectangleHeight);
                OnPropertyChanged(_PropertyName: "NewToolArticleRectangle");
            }
        }

        public bool NewRectangleHeightNull
        {
            get
            {
                return _NewRectangleHeightNull;
            }
            set
            {
                _NewRectangleHeightNull = value;
            }
        }

        /// <summary>
        /// The duplicate flags and lists raise no PropertyChanged, so later changes to them are not
        /// pushed to bindings.
        /// </summary>
        public bool ActualToolIsDuplicated
        {
            get
            {
                return _ActualToolIsDuplicated;
            }
            set
            {
                _ActualToolIsDuplicated = value;
            }
        }

        public bool NewToolIsDuplicated
        {
            get
            {
                return _NewToolIsDuplicated;
            }
            set
            {
                _NewToolIsDuplicated = value;
            }
        }

        public List<int> ActualDuplicateToolNumber
        {
            get
            {
                return _ActualDuplicateToolNumber;
            }
            set
            {
                _ActualDuplicateToolNumber = value;
            }
        }

        public List<int> NewDuplicateToolNumber
        {
            get
            {
                return _NewDuplicateToolNumber;
            }
            set
            {
                _NewDuplicateToolNumber = value;
            }
        }

        public List<int> DuplicateToolNumber
        {
            get
            {
                return _DuplicateToolNumber;
            }
            set
            {
                _DuplicateToolNumber = value;
            }
        }

        public ToolArticle ActualToolArticle
        {
            get
            {
                return _ActualToolArticle;
            }
            set
            {
                _ActualToolArticle = value;
                OnPropertyChanged(_PropertyName: "ActualToolArticle");
            }
        }

        public System.Drawing.Rectangle ActualToolArticleRectangle
        {
            get
            {
                return _ActualToolArticleRectangle;
            }
            set
            {
                _ActualToolArticleRectangle = value;
                // Same rebuild as in NewToolArticleRectangle. The width grows by
                // NewToolArticleRectangle.Width, not by this rectangle's width, and the height
                // becomes ToolRectangleHeight.
                ToolRectangle = new System.Drawing.Rectangle(this.ToolRectangle.Left, this.ToolRectangle.Top + this.ToolRectangle.Height, this.ToolRectangle.Width + this.NewToolArticleRectangle.Width, this.ToolRectangleHeight);
                OnPropertyChanged(_PropertyName: "ActualToolArticleRectangle");
            }
        }

        public bool ActualRectangleHeightNull
        {
            get
            {
                return _ActualRectangleHeightNull;
            }
            set
            {
                _ActualRectangleHeightNull = value;
            }
        }

        public bool CanCompareTool
        {
            get
            {
                return _CanCompareTool;
            }
            set
            {
                _CanCompareTool = value;
                // Also raises CanDeleteTool, so bindings on that name re-read it whenever the
                // compare flag changes.
                OnPropertyChanged(_PropertyName: "CanCompareTool");
                OnPropertyChanged(_PropertyName: "CanDeleteTool");
            }
        }

        public bool DisplayCompareTool
        {
            get
            {
                return _DisplayCompareTool;
            }
            set
            {
                _DisplayCompareTool = value;
                // Raises only CanDeleteTool, so a binding to DisplayCompareTool itself gets no
                // change notification.
                OnPropertyChanged(_PropertyName: "CanDeleteTool");
            }
        }

        public static Thickness MarginToolGridThickness = new Thickness(0, 0, 0, 0);
        public static Thickness PaddingToolBorderThickness = new Thickness(1);
        public static Thickness ToolBorderThickness = new Thickness(1, 1, 1, 1);
        public const int TOOL_ARTICLE_HEIGHT = 80;
        public const int TOOL_ARTICLE_BUTTON_EXPAND_HEIGHT = 30;
        /// <summary>
        /// 80 + 30 + 0 margin + 1 + 1 padding + 1 + 1 border gives 114. Static field initializers
        /// run in textual order, so the Thickness fields used here must stay declared above this
        /// line.
        /// </summary>
        public static double ToolPanelHeight = TOOL_ARTICLE_HEIGHT + TOOL_ARTICLE_BUTTON_EXPAND_HEIGHT + MarginToolGridThickness.Top + PaddingToolBorderThickness.Top + PaddingToolBorderThickness.Bottom + ToolBorderThickness.Top + ToolBorderThickness.Bottom;
        public static GridLength ToolArticleButtonExpandGridHeight = new GridLength(TOOL_ARTICLE_BUTTON_EXPAND_HEIGHT);
        /// <summary>
        /// These arrow shapes are parsed once from path markup, when the type is initialized, and
        /// are shared by every instance.
        /// </summary>
        public static Geometry ExpandedArrow = Geometry.Parse("F1 M 1,0L 0,1L 0.5,1.5L 1,1L 0,1");
        public static Geometry CollapsedArrow = Geometry.Parse("F1 M 0,0L 1,0L 0.5,0.5L 1,0L 0,0");

        public int ToolRectangleHeight
        {
            get
            {
                return _ToolRectangleHeight;
            }
            set
            {
                _ToolRectangleHeight = value;
                // Unlike the rectangle setters, the new value becomes the rebuilt rectangle's
                // height directly. The top still drops by the old height, and the width still
                // grows by NewToolArticleRectangle.Width.
                this.ToolRectangle = new System.Drawing.Rectangle(this.ToolRectangle.Left, this.ToolRectangle.Top + this.ToolRectangle.Height, this.ToolRectangle.Width + this.NewToolArticleRectangle.Width, value);
            }
        }

        public System.Drawing.Rectangle ToolRectangle
        {
            get
            {
                return _ToolRectangle;
            }
            set
            {
                // Every rebuild in the setters above goes through here, so each one raises a
                // ToolRectangle notification.
                _ToolRectangle = value;
                OnPropertyChanged(_PropertyName: "ToolRectangle");
            }
        }

        public int BindingRectangleTop
        {
            get
            {
                return _BindingRectangleTop;
            }
            set
            {
                _BindingRectangleTop = value;
                OnPropertyChanged(_PropertyName: "BindingRectangleTop");
            }
        }

        /// <summary>
        /// The constructor stores EnumGraphicPathType.normal here as an int. This property and the
        /// display position and group values below raise no notifications.
        /// </summary>
        public int PathNumber
        {
            get
            {
                return _PathNumber;
            }
            set
            {
                _PathNumber = value;
            }
        }

        public int DisplayPosition
        {
            get
            {
                return _DisplayPosition;
            }
            set
            {
                _DisplayPosition = value;
            }
        }

        public int ToolSystemDisplayPosition
        {
            get
            {
                return _ToolSystemDisplayPosition;
            }
            set
            {
                _ToolSystemDisplayPosition = value;
            }
        }

        public int DisplayGroup
        {
            get
            {
                return _DisplayGroup;
            }
            set
            {
                _DisplayGroup = value;
            }
        }

        public EnumToolSynchronizerState ModifyingActual
        {
            get
            {
                return _ModifyingActual;
            }
            set
            {
                // Bindings on ModifyingActual are notified on each set, including the first
                // assignment in the constructor.
                _ModifyingActual = value;
                OnPropertyChanged(_PropertyName: "ModifyingActual");
            }
        }

        #endregion Public Properties

        #region Private Attributes

        private ToolArticle _NewToolArticle;
        private ToolArticle _ActualToolArticle;

        private EnumToolSynchronizerState _ModifyingActual;

        private System.Drawing.Rectangle _NewToolArticleRectangle;
        private System.Drawing.Rectangle _ActualToolArticleRectangle;
        private int _BindingRectangleTop;
        private System.Drawing.Rectangle _ToolRectangle;
        private bool _NewRectangleHeightNull;
        private bool _ActualRectangleHeightNull;
        private int _ToolRectangleHeight;

        private bool _CanCompareTool;
        private bool _DisplayCompareTool;

        private System.Collections.ObjectModel.ObservableCollection<IToolSynchronizer> _ToolSynchronizers;

        private bool _NewToolIsDuplicated;
        private bool _ActualToolIsDuplicated;

        private List<int> _ActualDuplicateToolNumber;
        private List<int> _NewDuplicateToolNumber;
        private List<int> _DuplicateToolNumber;

        private int _PathNumber;
        private int _DisplayPosition;
        private int _ToolSystemDisplayPosition;
        private int _DisplayGroup;

        #endregion Private Attributes

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers in this class always pass the name explicitly. CallerMemberName supplies it only
        /// when the argument is omitted.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local means a handler that unsubscribes between the null
            // check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler Temp = PropertyChanged;
            if (Temp != null)
            {
                Temp(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion Events
    }
}
