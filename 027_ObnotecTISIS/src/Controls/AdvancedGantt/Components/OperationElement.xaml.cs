/*
 * A WPF user control that stands for one Operation inside a GanttChart and reaches its chart,
 * program editor and edition view through two-way dependency properties. Its constructor
 * subscribes mouse, touch and drag-and-drop handlers, so all user interaction with the element
 * arrives through those events.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ISOTextEditor;
using MindFusion.Diagramming.Wpf;
using TISIS.Localizer;
using Obnotec.DNCLib.Machining;
using Obnotec.DNCLib.Machining.Transactions;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using ImageHelper = Obnotec.DNCLib.Part.Data.ImageHelper;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// Lógica de interacción para OperationElement.xaml
    /// </summary>
    public partial class OperationElement : UserControl, INotifyPropertyChanged
    {
        #region Attributes


        private Point dragStartPoint;

        private bool confirmationAccepted;

        private bool isHovering;

        /// <summary>
        /// A DispatcherTimer raises its Tick on the UI thread, so its handlers may touch this
        /// control directly.
        /// </summary>
        private DispatcherTimer hoverTimer;

        #endregion

        #region Constructor

        public OperationElement()
        {
            // This must come before the lines below, because LayoutGrid is only created by the
            // XAML load and would be null at that point otherwise.
            InitializeComponent();
            // Preview events tunnel from the window down, so these handlers run before child
            // elements of the control get the press or release.
            PreviewMouseDown += OperationElement_PreviewMouseDown;
            PreviewMouseUp += OperationElement_PreviewMouseUp;
            MouseEnter += OperationElement_MouseEnter;
            MouseLeave += OperationElement_MouseLeave;
            TouchDown += OperationElement_OnTouchDown;
            // This bubbling event comes after the preview handler and is not raised here if a
            // child marks the press as handled.
            MouseLeftButtonDown += OperationElement_MouseLeftButtonDown;
            MouseMove += OperationElement_MouseMove;

            // This runs once at construction, so drops onto the grid are accepted only if
            // IsPartOperations returned false at that moment.
            LayoutGrid.AllowDrop = !Classes.CommonFunctions.IsPartOperations();
            // The drag handlers are attached to the grid rather than the control, so they fire
            // only for drags over the grid or its children.
            LayoutGrid.DragOver += OperationElement_DragOver;
            LayoutGrid.DragLeave += OperationElement_DragLeave;
            LayoutGrid.Drop += OperationCanvas_Drop;
        }

		#endregion

		#region Dependency Properties
		/// <summary>
		/// Chart Property
		/// </summary>
		public static readonly DependencyProperty ChartProperty = DependencyProperty.Register(
			"Chart"
			, typeof(GanttChart)
			, typeof(OperationElement)
			, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// ProgramEditor Property
		/// </summary>
		public static readonly DependencyProperty ProgramEditorProperty = DependencyProperty.Register(
            "ProgramEditor"
            , typeof(ProgramEditor)
            , typeof(OperationElement)
            , new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		/// <summary>
		/// Operation Property
		/// </summary>
		public static readonly DependencyProperty OperationProperty = DependencyProperty.Register(
			"Operation"
			, typeof(Operation)
			, typeof(OperationElement)
			, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		/// <summary>
		/// EditionMainView Property
		/// </summary>
		public static readonly DependencyProperty EditionMainViewProperty = DependencyProperty.Register(
			"EditionMainView"
			, typeof(IEditionView)
			, typeof(OperationElement)
			, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		#endregion
    }
}
