/*
 * Hosts an OpenGL trajectory camera viewer inside a WPF user control and feeds it from WPF
 * dependency properties, public calls and WinForms mouse events, with a MovementGraphView holding
 * the movements and doing all drawing. The constructor builds the viewer and the graph, then waits
 * for the viewer's Load event before attaching draw, focus, mouse and resize handlers. Most
 * changes end in Redraw, which only invalidates the viewer, so GraphView.Draw runs on the next
 * paint. Graph segments are rebuilt from ISISMovements, MachineHome and the two axis names
 * whenever any of these change. The mouse handlers share click, multi-selection and snapping state
 * across press, move and release, and report results through public events; caught failures are
 * passed to ExceptionOccurred rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Forms.Integration;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using MeldeRix;
using MeldeRix.Graphics.OpenGL;
using OpenTK;
using AntiDebugging;

namespace RenriLor
{
	/// <summary>
	/// Interaction logic for TrajectoryViewer.xaml
	/// </summary>
	public partial class TrajectoryViewer : System.Windows.Controls.UserControl
	{
		#region Private Variables

		/// <summary>
		/// The WinForms OpenGL camera control placed in the WindowsFormsHost; it raises the paint,
		/// mouse and resize events handled here and GraphView draws into it. Cleanup sets it to
		/// null.
		/// </summary>
		private TrajectoryCameraViewer ViewerControl;
		/// <summary>
		/// Holds the movement segments, selection and snapping state and draws the graph; the
		/// dependency-property callbacks write into it. It is created in the constructor after
		/// InitializeComponent, and a callback that runs while it is null throws, which is then
		/// reported through ExceptionOccurred.
		/// </summary>
		private MovementGraphView GraphView;

		/// <summary>
		/// The last movement reported through ChangedMouseSnappingToMovement. Hover moves compare
		/// the nearest movement against it by reference, so the event is raised only when a
		/// different, non-null movement becomes nearest.
		/// </summary>
		private Movement PreviousMovementPointedByMouse;

		/// <summary>
		/// Each left release sets this to whether that release produced a non-empty
		/// multi-selection. The next release reads it to decide whether an empty selection still
		/// has to be announced once.
		/// </summary>
		private bool WasPreviousMultiSelectionInvalid;
		/// <summary>
		/// True while the last ClickedMovement event carried a movement. It lets a later click on
		/// empty space, or a plain left drag, raise ClickedMovement with null once to clear that
		/// earlier click.
		/// </summary>
		private bool IsMovementClicked;
		/// <summary>
		/// Pixel where the left button went down; the release compares against it to tell a click
		/// from a drag.
		/// </summary>
		private Point2d<float> MouseDownPosition;
		/// <summary>
		/// Starts false, is set false for the length of one mouse-wheel step and back to true in
		/// that handler's finally block. While it is true the zoom setter only stores the value and
		/// does not move the camera.
		/// </summary>
		private bool IsIntializingZoomFactorControl;
		/// <summary>
		/// The last zoom factor requested; the setter measures each new request against it to work
		/// out how many zoom steps to apply.
		/// </summary>
		private double ZoomFactorControlBackingField;
		#endregion

		#region Properties

		#region Dependency Properties

		/// <summary>
		/// Each registration takes its default from TrajectoryViewerControl or a fixed brush and
		/// names a callback that forwards changes to GraphView or the viewer. WPF calls a
		/// PropertyChangedCallback only when the effective value changes, so these defaults are
		/// never forwarded by the callbacks; the constructor copies only the two axis names into
		/// the graph itself.
		/// </summary>
		public static readonly DependencyProperty GraphFontSizeProperty = DependencyProperty.Register
			("GraphFontSize", typeof(float), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultGraphFontSize, GraphFontSizePropertyChangedCallback));
		public static readonly DependencyProperty MovementLineThicknessProperty = DependencyProperty.Register
			("MovementLineThickness", typeof(float), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultMovementLineThickness, MovementLineThicknessPropertyChangedCallback));
		public static readonly DependencyProperty RapidMovementLineThicknessProperty = DependencyProperty.Register
			("RapidMovementLineThickness", typeof(float), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultRapidMovementLineThickness, RapidMovementLineThicknessPropertyChangedCallback));
		public static readonly DependencyProperty AxisArrowSizeProperty = DependencyProperty.Register
			("AxisArrowSize", typeof(int), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultAxisArrowSize, AxisArrowSizePropertyChangedCallback));
		public static readonly DependencyProperty MovementMagnetismRangeProperty = DependencyProperty.Register
			("MovementMagnetismRange", typeof(int), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultMovementMagnetismRange, MovementMagnetismRangePropertyChangedCallback));
		/// <summary>
		/// Only assigning a different collection raises the callback and rebuilds the segments;
		/// nothing here subscribes to CollectionChanged, so adding or removing items in the current
		/// collection does not reach the graph.
		/// </summary>
		public static readonly DependencyProperty ISISMovementsProperty = DependencyProperty.Register
			("ISISMovements", typeof(ObservableCollection<Movement>), typeof(TrajectoryViewer), new PropertyMetadata(new ObservableCollection<Movement>(), ISISMovementsPropertyChangedCallback));
		public static readonly DependencyProperty SimulationSpeedFactorProperty = DependencyProperty.Register
			("SimulationSpeedFactor", typeof(double), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultSimulationTimeInterval, SimulationSpeedFactorPropertyChangedCallback));
		public static readonly DependencyProperty SimulationDotSizeProperty = DependencyProperty.Register
			("SimulationDotSize", typeof(float), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultSimulationDotSize, SimulationDotSizePropertyChangedCallback));
		public static readonly DependencyProperty HorizontalAxisNameProperty = DependencyProperty.Register
			("HorizontalAxisName", typeof(string), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultHorizontalAxisName, HorizontalAxisNamePropertyChangedCallback));
		public static readonly DependencyProperty VerticalAxisNameProperty = DependencyProperty.Register
			("VerticalAxisName", typeof(string), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultVerticalAxisName, VerticalAxisNamePropertyChangedCallback));
		public static readonly DependencyProperty ShowHorizontalAxisProperty = DependencyProperty.Register
			("ShowHorizontalAxis", typeof(bool), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultShowHorizontalAxis, ShowHorizontalAxisPropertyChangedCallback));
		public static readonly DependencyProperty ShowVerticalAxisProperty = DependencyProperty.Register
			("ShowVerticalAxis", typeof(bool), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultShowVerticalAxis, ShowVerticalAxisPropertyChangedCallback));
		public static readonly DependencyProperty BackgroundColorGradientTypeProperty = DependencyProperty.Register
			("BackgroundColorGradientType", typeof(ColorGradientType), typeof(TrajectoryViewer), new PropertyMetadata(ColorGradientType.Vertical, BackgroundColorGradientTypePropertyChangedCallback));
		public static readonly DependencyProperty StartBackgroundColorProperty = DependencyProperty.Register
			("StartBackgroundColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)), StartBackgroundColorPropertyChangedCallback));
		public static readonly DependencyProperty EndBackgroundColorProperty = DependencyProperty.Register
			("EndBackgroundColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.White), EndBackgroundColorPropertyChangedCallback));
		public static readonly DependencyProperty MultiSelectionAreaColorProperty = DependencyProperty.Register
			("MultiSelectionAreaColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Yellow), MultiSelectionAreaColorPropertyChangedCallback));
		public static readonly DependencyProperty SimulatedMovementColorProperty = DependencyProperty.Register
			("SimulatedMovementColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Red), SimulatedMovementColorPropertyChangedCallback));
		public static readonly DependencyProperty SimulatedRapidMovementColorProperty = DependencyProperty.Register
			("SimulatedRapidMovementColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Cyan), SimulatedRapidMovementColorPropertyChangedCallback));
		public static readonly DependencyProperty CoordinateSystemColorProperty = DependencyProperty.Register
			("CoordinateSystemColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.White), CoordinateSystemColorChangedCallback));
		public static readonly DependencyProperty MovementColorProperty = DependencyProperty.Register
			("MovementColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Yellow), MovementColorPropertyChangedCallback));
		public static readonly DependencyProperty RapidMovementColorProperty = DependencyProperty.Register
			("RapidMovementColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Blue), RapidMovementColorPropertyChangedCallback));
		public static readonly DependencyProperty NearestPointColorProperty = DependencyProperty.Register
			("NearestPointColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.White), NearestPointColorChangedCallback));
		public static readonly DependencyProperty CrossHairColorProperty = DependencyProperty.Register
			("CrossHairColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Goldenrod), CrossHairColorChangedCallback));
		public static readonly DependencyProperty MultiSelectedMovementsColorProperty = DependencyProperty.Register
			("MultiSelectedMovementsColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 180, 180, 0)), MultiSelectedMovementsColorPropertyChangedCallback));
		public static readonly DependencyProperty MultiSelectedRapidMovementsColorProperty = DependencyProperty.Register
			("MultiSelectedRapidMovementsColor", typeof(SolidColorBrush), typeof(TrajectoryViewer), new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 180, 180)), MultiSelectedRapidMovementsColorPropertyChangedCallback));
		/// <summary>
		/// Registered without a changed callback: the value is read on each left release, where it
		/// is passed to FindMovementAt as the hit box size.
		/// </summary>
		public static readonly DependencyProperty MovementClickHitBoxSizeProperty = DependencyProperty.Register
			("MovementClickHitBoxSize", typeof(int), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultMovementClickHitBoxSize));
		/// <summary>
		/// MachineHome is an ObservablePoint whose own ValuesChanged event is followed, so editing
		/// its coordinates in place rebuilds the movements just as assigning a new point does.
		/// </summary>
		public static readonly DependencyProperty MachineHomeProperty = DependencyProperty.Register
			("MachineHome", typeof(ObservablePoint), typeof(TrajectoryViewer), new PropertyMetadata(new ObservablePoint(), MachineHomePropertyChangedCallback));
		public static readonly DependencyProperty IsStepByStepSimulationProperty = DependencyProperty.Register
			("IsStepByStepSimulation", typeof(bool), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultIsStepByStepSimulation, IsStepByStepSimulationPropertyChangedCallback));
		/// <summary>
		/// Changes go through ZoomFactorControlPropertyChangedCallback into
		/// ZoomFactorControlInternal, which turns the difference into zoom steps on the camera.
		/// </summary>
		public static readonly DependencyProperty ZoomFactorControlProperty = DependencyProperty.Register
			("ZoomFactorControl", typeof(double), typeof(TrajectoryViewer), new PropertyMetadata(TrajectoryViewerControl.DefaultZoomFactor, ZoomFactorControlPropertyChangedCallback));
		#endregion

		/// <summary>
		/// Gets or sets the ZoomFactorControl value.
		/// Necessary for the proper syncing between the control and the viewer's zoom.
		/// </summary>
		internal double ZoomFactorControlInternal
		{
			get { return ZoomFactorControlBackingField; }
			set
			{
				// The camera is moved only while the flag is false. After the first wheel event
				// finishes the flag stays true, so values set from outside a wheel step are then
				// stored without any zoom call.
				if (!IsIntializingZoomFactorControl)
				{
					var EnteredZoomFactor = ZoomFactorControlBackingField;

					// The change is split into steps of 0.1, one ZoomInAtCenter or ZoomOutAtCenter
					// call each. Going from 1.0 to 1.35 gives 0.35; the loop runs with Step at
					// 0.1, 0.2 and about 0.3, so the camera zooms in three times. A difference
					// from -0.1 to 0.1 inclusive takes neither branch and causes no step.
					var Difference = value - EnteredZoomFactor;
					if (Difference > 0.1)
					{
						for (var Step = 0.1; Step < Difference; Step += 0.1)
						{
							ViewerControl.ZoomInAtCenter();
						}

					}
					else if (Difference < -0.1)
					{
						// Mirrors the zoom-in branch with the difference negated: a drop from 2.0
						// to 1.75 gives -0.25, the loop runs for Step 0.1 and 0.2, and the camera
						// zooms out twice.
						for (var Step = 0.1; Step < -Difference; Step += 0.1)
						{
							ViewerControl.ZoomOutAtCenter();
						}
					}
				}

				// Stored on every path, including when no step was taken or the flag blocked
				// zooming, so the next change is measured from the latest requested value.
				ZoomFactorControlBackingField = value;
			}
		}

		#endregion

		#region Constructor

		public TrajectoryViewer()
		{
			// InitializeComponent must run first, since it creates the Content that is cast to
			// WindowsFormsHost below.
			InitializeComponent();
			try
			{
				// The viewer receives this control as its owner. If Content is not a
				// WindowsFormsHost the cast throws, and the rest of the setup, including the event
				// wiring, is skipped.
				ViewerControl = new TrajectoryCameraViewer(this);
				((WindowsFormsHost)this.Content).Child = ViewerControl;
				// The graph is sized to the viewer's current client area and takes the current
				// axis names; later size changes reach it through the Resize handler attached on
				// Load.
				GraphView = new MovementGraphView(ViewerControl.ClientSize)
				{
					XAxisLabel = HorizontalAxisName,
					YAxisLabel = VerticalAxisName
				};
				// A movement change inside the graph is republished as StartedSimulatingMove. The
				// lambda reads the event field when it fires, so subscribers added after
				// construction are reached.
				GraphView.MovementChanged += (s, e) => MouseClickedMovement(StartedSimulatingMove, e.Move);
				// Graph invalidation only marks the viewer for repaint; the drawing itself happens
				// in Viewer_DrawCustom.
				GraphView.Invalidated += (s, e) => Redraw();
				// Handlers are attached only once the WinForms control has loaded, so paint, mouse
				// and resize events before that point are not handled here.
				ViewerControl.Load += (d, e) =>
				{
					ViewerControl.DrawCustom += Viewer_DrawCustom;
					ViewerControl.FocusCustom += Viewer_FocusChanged;
					ViewerControl.MouseDown += Viewer_MouseDown;
					ViewerControl.MouseMove += Viewer_MouseMove;
					ViewerControl.MouseUp += Viewer_MouseUp;
					ViewerControl.MouseWheel += Viewer_MouseWheel;
					// Keeps the graph's size equal to the viewer's client area after every resize.
					ViewerControl.Resize += (s, m) => GraphView.GraphSize = ViewerControl.ClientSize;
				};

				WasPreviousMultiSelectionInvalid = false;
				IsMovementClicked = false;
				MouseDownPosition = new Point2d<float>(0f, 0f);
				// The default MachineHome is never passed through
				// MachineHomePropertyChangedCallback, so its ValuesChanged subscription has to be
				// made here; later replacements are moved over by that callback.
				MachineHome.ValuesChanged += MachineHome_ValuesChanged;
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		#endregion

		#region Event handlers

		private void Viewer_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// The flag is cleared only for this call so the property change below steps the
				// camera; the finally block restores it even when the change throws.
				IsIntializingZoomFactorControl = false;
				// Each wheel direction moves the zoom factor by 0.1 through the dependency
				// property, which runs the callback chain down to ZoomFactorControlInternal; a
				// zero delta changes nothing.
				if (e.Delta > 0)
				{
					var EnteredZoomFactor = this.ZoomFactorControl + 0.1;
					this.ZoomFactorControl = EnteredZoomFactor;
				}
				else if (e.Delta < 0)
				{
					var EnteredZoomFactor = this.ZoomFactorControl - 0.1;
					this.ZoomFactorControl = EnteredZoomFactor;
				}
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
			finally
			{
				IsIntializingZoomFactorControl = true;
			}

		}

		private void WinFormsHost_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// Graphics are set up once; the check keeps a repeated Loaded event, which WPF
				// raises each time the element is loaded into a visual tree again, from
				// initializing them a second time.
				if (!ViewerControl.IsGraphicsInitialized)
				{
					ViewerControl.InitializeGraphics(true);
				}
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Put all custom drawings of the viewer inside this handler.
		/// </summary>
		private void Viewer_DrawCustom(object sender, OpenGLViewer.DrawHandlerEventArgs args)
		{
			try
			{
				// All scene drawing is delegated to the graph; the viewer calls this handler from
				// its own paint cycle.
				GraphView.Draw();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Put all code related to the reset of the viewer focus inside this handler.
		/// </summary>
		//Parameter "ref Matrix4 projMat" is necessary for the user function declaration
		private void Viewer_FocusChanged(object sender, ref Matrix4 projMat)
		{
			try
			{
				// A uniform scale of 1 is the identity matrix, so whenever the viewer resets its
				// focus the projection it passes in is replaced with identity.
				Matrix4.CreateScale(1f, out projMat);
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		private void Viewer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Only left-button presses are recorded, matching the left-button checks made on
				// release.
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					MouseDownPosition.X = e.X;
					MouseDownPosition.Y = e.Y;
				}

			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Indicates whether the operating system is Windows 7 or an older version.
		/// </summary>
		/// <returns></returns>
		private bool IsWindows7OrOlder()
		{
			// Windows versions up to 6.1 count as Windows 7 or older: 5.1 and 6.1 give true, while
			// 6.2 and any major version above 6 give false.
			var OSVersion = Environment.OSVersion.Version;

			if (OSVersion.Major >= 6)
			{
				if (OSVersion.Major == 6)
				{
					return OSVersion.Minor < 2;
				}

				return false;
			}

			return true;
		}


		private void Viewer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// A left drag while IsControlPressed reports true resets the view, and it
				// refreshes immediately only on Windows 7 or older; every other move refreshes
				// immediately.
				if (e.Button == System.Windows.Forms.MouseButtons.Left && ViewerControl.IsControlPressed())
				{
					ViewerControl.ResetView();
					if (IsWindows7OrOlder())
					{
						ViewerControl.Refresh();
					}
				}
				else
				{
					ViewerControl.Refresh();
				}

				bool movementFound = false;
				// movementFound is set by the graph alongside the returned nearest movement and
				// decides below whether the nearest-point event is raised.
				Movement nearestMovementFound = GraphView.FindNearestMovement(e.X, e.Y, ref movementFound);

				if (e.Button == System.Windows.Forms.MouseButtons.Left) //if the left mouse button is pressed
				{
					if (ViewerControl.IsControlPressed())
					{
						// With IsControlPressed true in multi-selection mode, each currently
						// selected movement is passed to SetMovementRapid on every move event of
						// the drag.
						if (GraphView.IsMultiSelectionMode)
						{
							foreach (var SelectedMovement in GraphView.GetSelectedMovements())
							{
								GraphView.SetMovementRapid(SelectedMovement);
							}
						}
					}
					else if (!GraphView.IsMultiSelectionMode)
					{
						// A left drag outside multi-selection mode updates the snapped point. If a
						// movement had been clicked, ClickedMovement is raised once with null and
						// the flag cleared, so dragging drops the click selection.
						GraphView.UpdateSnappedPoint();
						if (IsMovementClicked && ClickedMovement != null)
						{
							IsMovementClicked = false;
							ClickedMovement(this, new MovementEventArgs(null));
						}
					}
				}
				else //if the left mouse button is not pressed
				{
					// Hover reports only a change: finding the same movement again or finding none
					// leaves the previous one in place and raises nothing.
					if (PreviousMovementPointedByMouse != nearestMovementFound && nearestMovementFound != null)
					{
						PreviousMovementPointedByMouse = nearestMovementFound;
						MouseClickedMovement(ChangedMouseSnappingToMovement, PreviousMovementPointedByMouse);
					}

					// Raised on every hover move that finds a movement, even when the point has
					// not changed since the last move.
					if (movementFound && NearestPointToMouseChanged != null)
					{
						var Position = GraphView.lastCursorPoint;
						NearestPointToMouseChanged(this, new PointEventArgs(Position.X, Position.Y));
					}
				}

				// The viewer is invalidated after every move, whichever branch ran, so the graph
				// is redrawn with the latest cursor state.
				Redraw();

			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		private void Viewer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					// Outside multi-selection mode the list stays empty, which sends the release
					// on to the click check below.
					var newSelectedMovements = new List<Movement>();
					if (GraphView.IsMultiSelectionMode)
					{
						newSelectedMovements = GraphView.GetSelectedMovements();
					}

					// Example: a release selecting 3 movements sets the flag true and raises the
					// event with 3 items; the next release selecting none reads true as the old
					// state, sets the flag false and raises once with an empty list; a third empty
					// release raises nothing.
					bool oldIsMovementSelectionValid = WasPreviousMultiSelectionInvalid;
					WasPreviousMultiSelectionInvalid = ((newSelectedMovements != null) && (newSelectedMovements.Count > 0));
					bool isMultiSelectionEventCalled = WasPreviousMultiSelectionInvalid | oldIsMovementSelectionValid;

					if (MovementMultiSelection != null & isMultiSelectionEventCalled)
					{
						MovementMultiSelection(this, new MovementListEventArgs(newSelectedMovements));
					}

					if (newSelectedMovements.Count == 0) //if no movement is being multi-selected
					{
						// A click needs the release at the press pixel. Both positions come from
						// whole-pixel mouse coordinates, so a move of one pixel or more on either
						// axis makes the squared distance at least 1 and the release counts as a
						// drag.
						if (GeometryHelper.DistanceSquared(new Point2d<float>(e.X, e.Y), MouseDownPosition) < 1f) //if the mouse has returned to its original position the click event happened
						{
							//get the movement under the cursor and raise the clickedmovement event
							Movement Move = GraphView.FindMovementAt(MovementClickHitBoxSize);

							// ClickedMovement is raised when a movement was hit, or with null when
							// nothing was hit but a movement had been clicked before, which clears
							// that earlier click; IsMovementClicked then records whether this
							// click hit something.
							if ((IsMovementClicked || Move != null) && ClickedMovement != null)
							{
								ClickedMovement(this, new MovementEventArgs(Move));
								IsMovementClicked = Move != null;
							}

						}
					}
				}
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		private void MachineHome_ValuesChanged(object sender, EventArgs e)
		{
			try
			{
				// The home point is an input to the segment building, so the movements are rebuilt
				// before the redraw.
				UpdateMovementsFromUserControl();
				Redraw();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}
		#endregion

		#region Methods

		#region Public Methods

		/// <summary>
		/// Releases the graph and the graphics viewer.
		/// </summary>
		public void Cleanup()
		{
			try
			{
				// Each part is released only if present, so a second Cleanup finds both fields
				// null and does nothing. After it, calls that touch the fields throw; where those
				// calls catch, the error goes to ExceptionOccurred.
				if (GraphView != null)
				{
					GraphView.Dispose();
					GraphView = null;
				}

				if (ViewerControl != null)
				{
					ViewerControl.ApplyCameraSettings();
					ViewerControl = null;
				}
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Highlights a movement.
		/// </summary>
		public void HighlightMovement(Movement Move, bool StopHighlightingOnMouseClick = true)
		{
			try
			{
				// The redraw after the graph call makes the highlight appear on the next paint.
				GraphView.HighlightMovement(Move, StopHighlightingOnMouseClick);
				Redraw();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Highlights a movement with the given color.
		/// </summary>
		public void HighlightMovement(Movement Move, SolidColorBrush HighlightColor, bool StopHighlightingOnMouseClick = true)
		{
			try
			{
				// The WPF brush is converted to the System.Drawing color the graph takes before
				// the highlight is applied.
				var Color = HighlightColor.ToDotNetDrawingColor();
				GraphView.HighlightMovement(Move, Color, StopHighlightingOnMouseClick);
				Redraw();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Ends the highlighting of a movement.
		/// </summary>
		public void EndMovementHighlighting(Movement Move)
		{
			try
			{
				GraphView.ToggleMultiSelection(Move);
				Redraw();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Ends the mouse selection of a movement.
		/// </summary>
		public void EndMovementMouseSelection(Movement Move)
		{
			try
			{
				GraphView.SetMovementRapid(Move);
				Redraw();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		#region Start/Pause/Reset Simulation

		/// <summary>
		/// Starts the simulation process.
		/// </summary>
		public void StartSimulation()
		{
			try
			{
				// Each of the three simulation calls forwards to one graph operation and requests
				// no redraw, so the result shows at the next paint.
				GraphView.ClearModelSelection();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Pauses the simulation process.
		/// </summary>
		public void PauseSimulation()
		{
			try
			{
				GraphView.SelectAllInModel();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Resets the simulation process.
		/// </summary>
		public void ResetSimulation()
		{
			try
			{
				GraphView.SortModel();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}
		#endregion


		/// <summary>
		/// Initializes the graphics viewer on a separate thread without blocking the UI thread.
		/// </summary>
		public static bool InitializeAsynchronous()
		{
			try
			{
				// The version check runs only when both hardware values are present and the
				// upper-cased name starts with MSR_LANGUAGE_PREFIX; a major version below
				// GRAPHICSDLL_MINIMAL_VERSION returns before any thread starts.
				var HardwareName = HardwareInfo.PrimaryValue;
				var HardwareVersion = HardwareInfo.SecondaryValue;
				if (HardwareName != null && HardwareVersion != null)
				{
					if (HardwareName.ToUpperInvariant().StartsWith(MSR_LANGUAGE_PREFIX))
					{
						// The major number is the text before the first '.', e.g. "12.4" gives 12.
						// A version without '.' makes Substring throw and a non-numeric part makes
						// Parse throw; both land in the empty catch and initialization continues.
						if (Int32.Parse(HardwareVersion.Substring(0, HardwareVersion.IndexOf('.'))) < GRAPHICSDLL_MINIMAL_VERSION)
						{
							return false;
						}
					}
				}
			}
			catch
			{
				// Quiet exception: If the version number can't be obtained, just proceed initializing the viewer
			}

			// The viewer is built on its own thread with its own dispatcher, so the graphics setup
			// does not block the calling thread.
			Thread t = new Thread(new ParameterizedThreadStart(data =>
			{
				// Makes this thread's new dispatcher the synchronization context, so work posted
				// through the context runs back on this thread.
				SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));

				// A viewer with no owner control, used only to run InitializeGraphics; it is shown
				// only inside the invisible window below.
				var Viewer = new TrajectoryCameraViewer(null);
				Viewer.InitializeGraphics(true);

				WindowsFormsHost WinHost = new WindowsFormsHost();
				WinHost.Child = Viewer;

				// A fully transparent, non-activating, borderless window kept out of the taskbar
				// gives the host a real window without anything visible on screen.
				var window = new Window
				{
					Opacity = 0,
					ShowInTaskbar = false,
					ShowActivated = false,
					WindowStyle = WindowStyle.None,
					AllowsTransparency = true,
					Focusable = false,
					Content = WinHost
				};

				// Teardown order: the window closes as soon as it has loaded, Closing applies the
				// viewer's camera settings, and Closed shuts this thread's dispatcher down so
				// Dispatcher.Run returns and the thread ends.
				window.Loaded += (s, a) => window.Close();
				window.Closing += (s, a) => Viewer.ApplyCameraSettings();
				window.Closed += (s, a) => Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
				window.Show();
				Dispatcher.Run();
			}));
			// WPF windows and WinForms controls need a single-threaded apartment, and
			// SetApartmentState has to be called before Start.
			t.SetApartmentState(ApartmentState.STA);
			t.Name = "Viewer initialization thread";
			t.Start();

			// Returns false without waiting for the thread, the same value as the early exit on an
			// old version.
			return false;
		}
		#endregion

		#region Added Event Handlers

		/// <summary>
		/// Event delegate to be executed when the simulation of a movement is started.
		/// Receives an argument of type MovementEventArgs containing the graphical movement that is going to be simulated.
		/// </summary>
		public event EventHandler<MovementEventArgs> StartedSimulatingMove;

		/// <summary>
		/// Event delegate to be executed when the mouse moves nearby a Movement.
		/// Receives an argument of type MovementEventArgs containing the nearest movement from the mouse.
		/// </summary>
		public event EventHandler<MovementEventArgs> ChangedMouseSnappingToMovement;

		/// <summary>
		/// Event delegate to be executed when a Movement is clicked.
		/// Receives an argument of type MovementEventArgs containing the movement clicked.
		/// </summary>
		public event EventHandler<MovementEventArgs> ClickedMovement;

		/// <summary>
		/// Event delegate to be executed when a series of Movements are selected at once.
		/// Receives an argument of type MovementListEventArgs containing the list of movements selected.
		/// </summary>
		public event EventHandler<MovementListEventArgs> MovementMultiSelection;

		/// <summary>
		/// Event delegate to be executed when a the closest point to the mouse changes.
		/// Receives an argument of type PointEventArgs containing the nearest point to the mouse.
		/// </summary>
		public event EventHandler<PointEventArgs> NearestPointToMouseChanged;

		/// <summary>
		/// Event delegate to be executed when an exception occurs.
		/// Receives an argument of type ErrorEventArgs containing the related exception object.
		/// </summary>
		public event EventHandler<ErrorEventArgs> ExceptionOccurred;


		private void MouseClickedMovement(EventHandler<MovementEventArgs> MovementEv, Movement movement)
		{
			// The caller passes the event's current value; a null value means no subscribers, and
			// nothing is raised.
			if (MovementEv != null)
			{
				MovementEv(this, new MovementEventArgs(movement));
			}
		}

		private void CatchExceptionAndCallEventHandler(Exception Exception)
		{
			// The handler is copied before the null check so an unsubscribe between the check and
			// the call cannot lead to a null call. With no subscriber the exception is dropped,
			// since no caller rethrows it.
			var Handler = ExceptionOccurred;
			if (Handler != null)
			{
				Handler(this, new ErrorEventArgs(Exception));
			}
		}

		#endregion

		#region Updates the Movement Group
		/// <summary>
		/// Updates the group
		/// </summary>
		private void UpdateMovementsFromUserControl()
		{
			var Movements = ISISMovements;
			// A null collection clears the graph with an empty segment array instead of building
			// segments.
			if (Movements == null)
			{
				GraphView.SetMovements(new MovementSegment[0]);
				return;
			}

			// Sized to the movement count. CreateFromMovements fills it with messages while it
			// builds segments from the movements, the home point and the axis names; each message
			// is reported as its own exception, and the returned segments are still set on the
			// graph.
			List<string> InvalidMovements = new List<string>(Movements.Count);
			var filteredMovements = MovementSegment.CreateFromMovements(Movements, this.MachineHome, InvalidMovements, this.HorizontalAxisName, this.VerticalAxisName);
			foreach (string exceptionMessage in InvalidMovements)
			{
				CatchExceptionAndCallEventHandler(new Exception(exceptionMessage));
			}
			GraphView.SetMovements(filteredMovements);
		}

		#endregion

		/// <summary>
		/// Redraws the graphics viewer.
		/// </summary>
		private void Redraw()
		{
			try
			{
				// Invalidate only marks the WinForms control for repainting; the paint, and with
				// it GraphView.Draw, runs later on the UI thread, so several calls before that
				// paint lead to a single redraw.
				ViewerControl.Invalidate();
			}
			catch (Exception ex)
			{
				CatchExceptionAndCallEventHandler(ex);
			}
		}

		private void UpdateBackgroundColorFromUserControl(ColorGradientType GradientType, System.Drawing.Color StartBackgroundColor, System.Drawing.Color EndBackgroundColor)
		{
			// A new gradient object replaces the old one each time; the callers pass the unchanged
			// parts from the current gradient.
			ViewerControl.ColorGradient = new MeldeRix.ColorGradient(GradientType, StartBackgroundColor, EndBackgroundColor);
			Redraw();
		}

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Gets or sets the font size of graph axis in points (1pt = 1/72 inch)
		/// </summary>
		public float GraphFontSize
		{
			get { return (float)GetValue(GraphFontSizeProperty); }
			set { SetValue(GraphFontSizeProperty, value); }
		}

		private static void GraphFontSizePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (float)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// The font size goes straight to the graph, followed by a redraw so the axis text
				// is repainted.
				TrajectoryViewer.GraphView.FontSize = NewValue;
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the Movement's line thickness in points (1pt = 1/72 inch).
		/// </summary>
		public float MovementLineThickness
		{
			get { return (float)GetValue(MovementLineThicknessProperty); }
			set { SetValue(MovementLineThicknessProperty, value); }
		}

		private static void MovementLineThicknessPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (float)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.ZoomLevel = NewValue;
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the Movement's line thickness of the Rapid type in points (1pt = 1/72 inch).
		/// </summary>
		public float RapidMovementLineThickness
		{
			get { return (float)GetValue(RapidMovementLineThicknessProperty); }
			set { SetValue(RapidMovementLineThicknessProperty, value); }
		}

		private static void RapidMovementLineThicknessPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (float)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.MovementLineWidth = NewValue;
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the size of the arrows indicating the positive direction of the X and Y axes.
		/// </summary>
		public int AxisArrowSize
		{
			get { return (int)GetValue(AxisArrowSizeProperty); }
			set { SetValue(AxisArrowSizeProperty, value); }
		}

		private static void AxisArrowSizePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (int)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.Precision = NewValue;
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the Movement's range of magnetism of the cursor trajectory in graphics' pixels.
		/// </summary>
		public int MovementMagnetismRange
		{
			get { return (int)GetValue(MovementMagnetismRangeProperty); }
			set { SetValue(MovementMagnetismRangeProperty, value); }
		}

		private static void MovementMagnetismRangePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (int)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// No redraw is requested here; the new range takes effect without a repaint until
				// the next mouse move or other change.
				TrajectoryViewer.GraphView.MovementMagnetismRangeInWindowCoords = NewValue;
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the Movements List of the viewer.
		/// </summary>
		public ObservableCollection<Movement> ISISMovements
		{
			get { return (ObservableCollection<Movement>)GetValue(ISISMovementsProperty); }
			set { SetValue(ISISMovementsProperty, value); }
		}

		private static void ISISMovementsPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// Rebuilds the segments from the new collection before redrawing; a null
				// collection clears the graph.
				TrajectoryViewer.UpdateMovementsFromUserControl();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the value that indicates the speed to simulate a Movement.
		/// </summary>
		public double SimulationSpeedFactor
		{
			get { return (double)GetValue(SimulationSpeedFactorProperty); }
			set { SetValue(SimulationSpeedFactorProperty, value); }
		}

		private static void SimulationSpeedFactorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (double)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// Zero or negative values throw into the local catch, so the graph keeps its
				// previous value and the error goes to ExceptionOccurred; the dependency property
				// itself still holds the rejected value.
				if (NewValue > 0)
				{
					TrajectoryViewer.GraphView.AxisOffset = NewValue;
				}
				else
				{
					throw new ArgumentException("The movement speed factor must be a value higher than 0.");
				}
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the dot size, in points (1pt = 1/72 inch), that represents the movement along the Movement in the simulation. 
		/// </summary>
		public float SimulationDotSize
		{
			get { return (float)GetValue(SimulationDotSizeProperty); }
			set { SetValue(SimulationDotSizeProperty, value); }
		}


		private static void SimulationDotSizePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (float)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.AxisLineWidth = NewValue;
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the name of the horizontal axis.
		/// </summary>
		public string HorizontalAxisName
		{
			get { return (string)GetValue(HorizontalAxisNameProperty); }
			set { SetValue(HorizontalAxisNameProperty, value); }
		}

		private static void HorizontalAxisNamePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (string)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// The axis names are also passed to CreateFromMovements, so the segments are
				// rebuilt as well as the label changed.
				TrajectoryViewer.GraphView.XAxisLabel = NewValue;
				TrajectoryViewer.UpdateMovementsFromUserControl();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the name of the vertical axis.
		/// </summary>
		public string VerticalAxisName
		{
			get { return (string)GetValue(VerticalAxisNameProperty); }
			set { SetValue(VerticalAxisNameProperty, value); }
		}

		private static void VerticalAxisNamePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (string)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// As with the horizontal name, the label changes and the segments are rebuilt with
				// the new name.
				TrajectoryViewer.GraphView.YAxisLabel = NewValue;
				TrajectoryViewer.UpdateMovementsFromUserControl();
				TrajectoryViewer.Redraw();

			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Indicates whether the horizontal axis will be shown or not.
		/// </summary>
		public bool ShowHorizontalAxis
		{
			get { return (bool)GetValue(ShowHorizontalAxisProperty); }
			set { SetValue(ShowHorizontalAxisProperty, value); }
		}

		private static void ShowHorizontalAxisPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (bool)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.ShowHorizontalAxis = NewValue;
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Indicates whether the vertical axis will be shown or not.
		/// </summary>
		public bool ShowVerticalAxis
		{
			get { return (bool)GetValue(ShowVerticalAxisProperty); }
			set { SetValue(ShowVerticalAxisProperty, value); }
		}

		private static void ShowVerticalAxisPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (bool)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.ShowVerticalAxis = NewValue;
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the type of the graphics' background Color gradient.
		/// </summary>
		public MeldeRix.ColorGradientType BackgroundColorGradientType
		{
			get { return (MeldeRix.ColorGradientType)GetValue(BackgroundColorGradientTypeProperty); }
			set { SetValue(BackgroundColorGradientTypeProperty, value); }
		}

		private static void BackgroundColorGradientTypePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// The gradient is rebuilt from the viewer's current start and end colors, not from
				// StartBackgroundColor and EndBackgroundColor, so only the gradient type is
				// replaced.
				var backgroundColorGradient = TrajectoryViewer.ViewerControl.ColorGradient;
				TrajectoryViewer.UpdateBackgroundColorFromUserControl((MeldeRix.ColorGradientType)e.NewValue, backgroundColorGradient.StartColor, backgroundColorGradient.EndColor);
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the background gradient's starting color of the background.
		/// </summary>
		public System.Windows.Media.SolidColorBrush StartBackgroundColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(StartBackgroundColorProperty); }
			set { SetValue(StartBackgroundColorProperty, value); }
		}

		private static void StartBackgroundColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// Only the start color changes; the type and end color are taken from the viewer's
				// current gradient.
				var backgroundColorGradient = TrajectoryViewer.ViewerControl.ColorGradient;
				var Color = ((System.Windows.Media.SolidColorBrush)e.NewValue).ToDotNetDrawingColor();
				TrajectoryViewer.UpdateBackgroundColorFromUserControl(backgroundColorGradient.GradientType, Color, backgroundColorGradient.EndColor);
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the background gradient's final color of the background.
		/// </summary>
		public System.Windows.Media.SolidColorBrush EndBackgroundColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(EndBackgroundColorProperty); }
			set { SetValue(EndBackgroundColorProperty, value); }
		}

		private static void EndBackgroundColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// Only the end color changes; the type and start color are taken from the viewer's
				// current gradient.
				var backgroundColorGradient = TrajectoryViewer.ViewerControl.ColorGradient;
				var Color = ((System.Windows.Media.SolidColorBrush)e.NewValue).ToDotNetDrawingColor();
				TrajectoryViewer.UpdateBackgroundColorFromUserControl(backgroundColorGradient.GradientType, backgroundColorGradient.StartColor, Color);
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the selection box color for when the control is multi-selecting movements.
		/// </summary>
		public System.Windows.Media.SolidColorBrush MultiSelectionAreaColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(MultiSelectionAreaColorProperty); }
			set { SetValue(MultiSelectionAreaColorProperty, value); }
		}

		private static void MultiSelectionAreaColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// The color callbacks from here on share one path: convert the WPF brush to a
				// System.Drawing color, write it to one graph property and redraw.
				TrajectoryViewer.GraphView.MultiSelectionAreaColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the color of the simulated movements.
		/// </summary>
		public System.Windows.Media.SolidColorBrush SimulatedMovementColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(SimulatedMovementColorProperty); }
			set { SetValue(SimulatedMovementColorProperty, value); }
		}

		private static void SimulatedMovementColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.SelectionColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the color of the simulated movements, if these are of the type Rapid 
		/// </summary>
		public System.Windows.Media.SolidColorBrush SimulatedRapidMovementColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(SimulatedRapidMovementColorProperty); }
			set { SetValue(SimulatedRapidMovementColorProperty, value); }
		}

		private static void SimulatedRapidMovementColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.DefaultMovementColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the color of the coordinate system.
		/// </summary>
		public System.Windows.Media.SolidColorBrush CoordinateSystemColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(CoordinateSystemColorProperty); }
			set { SetValue(CoordinateSystemColorProperty, value); }
		}

		private static void CoordinateSystemColorChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.CoordinateSystemColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the movement color.
		/// </summary>
		public System.Windows.Media.SolidColorBrush MovementColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(MovementColorProperty); }
			set { SetValue(MovementColorProperty, value); }
		}

		private static void MovementColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.MovementColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the Movement's color when the Movement is RAPID.
		/// </summary>
		public System.Windows.Media.SolidColorBrush RapidMovementColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(RapidMovementColorProperty); }
			set { SetValue(RapidMovementColorProperty, value); }
		}

		private static void RapidMovementColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.RapidMovementColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the color of the nearest point in a Movement to the mouse.
		/// </summary>
		public System.Windows.Media.SolidColorBrush NearestPointColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(NearestPointColorProperty); }
			set { SetValue(NearestPointColorProperty, value); }
		}

		private static void NearestPointColorChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.NearestPointColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the mouse crosshair highlight color of a nearby movement.
		/// </summary>
		public System.Windows.Media.SolidColorBrush CrossHairColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(CrossHairColorProperty); }
			set { SetValue(CrossHairColorProperty, value); }
		}

		private static void CrossHairColorChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.CrossHairColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the color of the multi-selected movements.
		/// </summary>
		public System.Windows.Media.SolidColorBrush MultiSelectedMovementsColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(MultiSelectedMovementsColorProperty); }
			set { SetValue(MultiSelectedMovementsColorProperty, value); }
		}

		private static void MultiSelectedMovementsColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.MultiSelectedMovementsColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the color of the multi-selected rapid movements.
		/// </summary>
		public System.Windows.Media.SolidColorBrush MultiSelectedRapidMovementsColor
		{
			get { return (System.Windows.Media.SolidColorBrush)GetValue(MultiSelectedRapidMovementsColorProperty); }
			set { SetValue(MultiSelectedRapidMovementsColorProperty, value); }
		}

		private static void MultiSelectedRapidMovementsColorPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (System.Windows.Media.SolidColorBrush)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.MultiSelectedRapidMovementsColor = NewValue.ToDotNetDrawingColor();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets the size of the movement hit box in pixels.
		/// </summary>
		public int MovementClickHitBoxSize
		{
			get { return (int)GetValue(MovementClickHitBoxSizeProperty); ; }
			set { SetValue(MovementClickHitBoxSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating that represents the machine home
		/// </summary>
		public ObservablePoint MachineHome
		{
			get { return (ObservablePoint)GetValue(MachineHomeProperty); }
			set { SetValue(MachineHomeProperty, value); }
		}

		private static void MachineHomePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// The handler moves from the old point to the new one, so edits to a replaced
				// point no longer trigger rebuilds; a null new value leaves nothing subscribed.
				var OldMachineHome = e.OldValue as ObservablePoint;
				if (OldMachineHome != null)
				{
					OldMachineHome.ValuesChanged -= TrajectoryViewer.MachineHome_ValuesChanged;
				}
				var NewMachineHome = e.NewValue as ObservablePoint;
				if (NewMachineHome != null)
				{
					NewMachineHome.ValuesChanged += TrajectoryViewer.MachineHome_ValuesChanged;
				}

				// Rebuilt because the home point is one of the inputs to CreateFromMovements.
				TrajectoryViewer.UpdateMovementsFromUserControl();
				TrajectoryViewer.Redraw();
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Simulation is being performed by moving through a collection of Movements step by step or by 
		/// drawning continuously.
		/// </summary>
		public bool IsStepByStepSimulation
		{
			get { return (bool)GetValue(IsStepByStepSimulationProperty); }
			set { SetValue(IsStepByStepSimulationProperty, value); }
		}

		private static void IsStepByStepSimulationPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (bool)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				TrajectoryViewer.GraphView.IsAutoScale = NewValue;
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the trajectory viewer zoom factor.
		/// </summary>
		public double ZoomFactorControl
		{
			get { return (double)GetValue(ZoomFactorControlProperty); }
			set { SetValue(ZoomFactorControlProperty, value); }
		}

		private static void ZoomFactorControlPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var NewValue = (double)e.NewValue;
			var TrajectoryViewer = (TrajectoryViewer)d;
			try
			{
				// The internal setter decides whether this change moves the camera, depending on
				// IsIntializingZoomFactorControl, and stores the value either way.
				TrajectoryViewer.ZoomFactorControlInternal = NewValue;
			}
			catch (Exception ex)
			{
				TrajectoryViewer.CatchExceptionAndCallEventHandler(ex);
			}
		}
		#endregion
	}
}
