/*
 * An OpenGL viewer control that draws a machine Simulator, redraws it on a timer, and lets the
 * user move axes by dragging with the mouse. Initialize attaches this class's draw, focus, picking
 * and bounding-box handlers to the viewer and starts the refresh timer, and
 * UnsubscribeMachineSimulator detaches them again. A Ctrl-click on mouse-down creates a
 * PickedObject. Mouse-move turns the cursor motion into an axis value for SetSingleAxis, and
 * mouse-up drops the pick. The camera focus can be pinned to a machine node, and each render pass
 * runs between LockForDrawing and UnlockForDrawing on the simulator.
 */
namespace MachSimLightUI
{
  using MachineSimulation.MachineModel;
  using MeldeRix.Graphics.OpenGL;
  using MeldeRix.Util;
  using OpenTK;
  using OpenTK.Graphics;
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using MeldeRix;

  public class VisualizerWinForms : OpenGLViewer
  {
    /// <summary>
    /// Carries an exception caught in DrawItem to subscribers of OnDrawException.
    /// </summary>
    public class DrawExceptionEventArgs : EventArgs
    {
      public Exception Exception { get; private set; }
      public DrawExceptionEventArgs(Exception exception)
      {
        this.Exception = exception;
      }
    }

    /// <summary>
    /// Null until Initialize and again after UnsubscribeMachineSimulator; the render lock handlers
    /// check for null.
    /// </summary>
    private Simulator simulator = null;
    /// <summary>
    /// Each tick calls Refresh and then raises RefreshEvent; it runs only between Initialize and
    /// UnsubscribeMachineSimulator.
    /// </summary>
    private System.Windows.Threading.DispatcherTimer refreshTimer = new System.Windows.Threading.DispatcherTimer();
    private float startValue = 0f;
    /// <summary>
    /// Set on mouse-down and read by mouse-move and by DrawItem for the guide lines; mouse-up
    /// clears it, which stops those lines from being drawn.
    /// </summary>
    private PickedObject currentPickInfo = null;
    /// <summary>
    /// The node the camera focus follows, or null when the camera is not pinned.
    /// </summary>
    private global::MachineSimulation.MachineModel.MachineItemNode following = null;
    private MeldeRix.TransformationMatrixManaged customFocusMatrix = new MeldeRix.TransformationMatrixManaged();
    /// <summary>
    /// Correction that keeps the focus from jumping at pin time. Before pinning, the focus is C.
    /// Pinning stores inv(G0)*C, so the focus G*inv(G0)*C equals C at that moment. Unpinning
    /// multiplies by the node's current G, which keeps the focus where it last was.
    /// </summary>
    private MeldeRix.TransformationMatrixManaged compensateStartFocus = new MeldeRix.TransformationMatrixManaged();
    /// <summary>
    /// Union of the visible geometry boxes, rebuilt by UpdateBoundingBox; null when there is no
    /// machine definition or no visible geometry.
    /// </summary>
    private MeldeRix.BoundingBoxf currentBoundingBox = null;

    public event EventHandler<DrawExceptionEventArgs> OnDrawException;
    public event EventHandler RefreshEvent;
    /// <summary>
    /// Init sets this to true; when false, non-Ok axis results from jogging are not shown.
    /// </summary>
    public Boolean ShowAxisPickingErrors { get; set; }

    public VisualizerWinForms() : base()
    {
      this.Init();
    }

    public VisualizerWinForms(GraphicsMode graphicsMode) : base(graphicsMode)
    {
      this.Init();
    }

    /// <summary>
    /// Shared by both constructors; it only attaches handlers that do not need a simulator.
    /// </summary>
    private void Init()
    {
      this.ShowAxisPickingErrors = true;
      this.refreshTimer.Tick += refreshTimer_Tick;
      base.BeginRendering += this.VisualizerWinForms_BeginRendering;
      base.EndRendering += this.VisualizerWinForms_EndRendering;
    }

    public void Initialize(Simulator simulator)
    {
      // A 33 ms interval gives about 30 redraws per second.
      this.Initialize(simulator, 33);
    }

    /// <summary>
    /// Any previous simulator is unsubscribed first, so handlers are not attached twice. The
    /// bounding box is computed before the viewer handler that returns it is attached.
    /// </summary>
    public void Initialize(Simulator simulator, Int32 updateInterval)
    {
      if (simulator == null)
      {
        throw new ArgumentNullException("simulator");
      }

      // make sure to unsubscribe old simulator
      if (this.simulator != null)
      {
        this.UnsubscribeMachineSimulator();
      }

      this.simulator = simulator;
      this.UpdateBoundingBox();

      base.DrawCustom += this.DrawItem;
      base.FocusCustom += this.VisualizerWinForms_FocusCustom;

      base.PickMouseDownCustom += this.viewer_PickMouseDownCustom;
      base.PickMouseMoveCustom += this.viewer_PickMouseMoveCustom;
      base.PickMouseUpCustom += this.viewer_PickMouseUpCustom;
      base.BoundingBoxCustom += this.VisualizerWinForms_BoundingBoxCustom;

      this.refreshTimer.Interval = TimeSpan.FromMilliseconds(updateInterval);
      this.refreshTimer.Start();
      // Registers the camera-distance comparer that orders transparent objects.
      simulator.EnableTransparentRendering(this.CompareObjectsByRelativePositionToCamera);
    }

    /// <summary>
    /// Changes the interval of the running timer; the value is in milliseconds.
    /// </summary>
    public void SetRefreshInterval(Int32 updateInterval)
    {
      this.refreshTimer.Interval = TimeSpan.FromMilliseconds(updateInterval);
    }

    private void VisualizerWinForms_BoundingBoxCustom(object sender, out BoundingBoxf bbox)
    {
      bbox = this.currentBoundingBox;
    }

    /// <summary>
    /// Converts to TransformationMatrixManaged and back so that both overloads share one focus
    /// rule.
    /// </summary>
    private void VisualizerWinForms_FocusCustom(object sender, ref Matrix4 focusMatrix)
    {
      var m = MatrixTransformationsHelper.ToTransformationMatrix(focusMatrix);
      this.VisualizerWinForms_FocusCustom(sender, ref m);
      focusMatrix = MatrixTransformationsHelper.ToMatrix4(m);
    }

    /// <summary>
    /// While the camera is pinned, the focus is the node's current global matrix times the
    /// correction, so the focus moves with the node.
    /// </summary>
    private void VisualizerWinForms_FocusCustom(object sender, ref TransformationMatrixManaged focusMatrix)
    {
      if (following != null)
      {
        this.customFocusMatrix = this.following.GlobalMatrix * this.compensateStartFocus;
      }
      else
      {
        this.customFocusMatrix = this.compensateStartFocus;
      }
      focusMatrix = this.customFocusMatrix;
    }

    /// <summary>
    /// Besides stopping the timer and detaching the handlers, this unpins the camera, which
    /// re-enables picking on axes above the followed node.
    /// </summary>
    public void UnsubscribeMachineSimulator()
    {
      this.refreshTimer.Stop();
      base.DrawCustom -= this.DrawItem;
      base.FocusCustom -= this.VisualizerWinForms_FocusCustom;

      base.PickMouseDownCustom -= this.viewer_PickMouseDownCustom;
      base.PickMouseMoveCustom -= this.viewer_PickMouseMoveCustom;
      base.PickMouseUpCustom -= this.viewer_PickMouseUpCustom;
      base.BoundingBoxCustom -= this.VisualizerWinForms_BoundingBoxCustom;

      this.UnpinCamera();
      this.simulator = null;
    }

    protected override void OnLoad(EventArgs e)
    {
      this.ParentLoaded = true;
      base.OnLoad(e);
    }

    /// <summary>
    /// Unpinning first restores the previous node's axes and folds its matrix back into the
    /// correction. The axes above the new node are then made unpickable while the camera follows
    /// it.
    /// </summary>
    public void PinCameraTo(MachineItemNode node)
    {
      this.UnpinCamera();
      this.following = node;
      // Invert works on the matrix in place, so a copy is inverted and the node's own GlobalMatrix
      // stays unchanged.
      var finvert = MatrixTransformationsHelper.Copy(this.following.GlobalMatrix);
      finvert.Invert();
      compensateStartFocus = finvert * compensateStartFocus;
      node.DoOnEachAbove<AxisNode>(a => a.DisablePicking());
    }

    /// <summary>
    /// Does nothing when the camera is not pinned.
    /// </summary>
    public void UnpinCamera()
    {
      if (this.following != null)
      {
        this.following.DoOnEachAbove<AxisNode>(a => a.EnablePicking());
        var ftemp = MatrixTransformationsHelper.Copy(this.following.GlobalMatrix);
        this.following = null;
        compensateStartFocus = ftemp * compensateStartFocus;
      }
    }

    public void StandardCameraView()
    {
      // The view direction (-1,1,-1) and the up direction (-1,1,2) are perpendicular: 1 + 1 - 2 =
      // 0. Both are turned by the machine's ViewTransform when one is defined, and the view is
      // then fitted to the scene box.
      Vectorf viewDir = new Vectorf(-1f, 1f, -1f);
      Vectorf upDir = new Vectorf(-1, 1f, 2f);
      global::MachineSimulation.MachineModel.MachineDefinitionNode mdn = simulator.MachineDefinition;
      if (mdn != null)
      {
        Vectorf res = TransformationMatrixManaged.TransformVector(simulator.MachineDefinition.ViewTransform, viewDir);
        Vectorf up = TransformationMatrixManaged.TransformVector(simulator.MachineDefinition.ViewTransform, upDir);
        viewDir = res;
        upDir = up;
      }
      var camParam = base.GetCameraView();
      camParam = camParam.SetViewDirUp(viewDir, upDir);
      camParam = camParam.FitToScreen(base.GetBoundingBox());
      base.SetCameraView(camParam, true);
    }

    /// <summary>
    /// Redraws first, so RefreshEvent subscribers see the frame that was just drawn.
    /// </summary>
    private void refreshTimer_Tick(object sender, EventArgs e)
    {
      this.Refresh();
      this.RaiseRefreshEvent();
    }

    private void viewer_PickMouseUpCustom(object sender, PickingMouseUpCustomHandlerEventArgs args)
    {
      PickedObject currentPickObject = args.PickedObject as PickedObject;
      if (currentPickObject != null)
      {
        currentPickObject.Drop();
      }
      this.currentPickInfo = null;
    }

    /// <summary>
    /// The axis minus its part along the view direction is the axis projected into the view plane
    /// (p). The cursor is unprojected at the depth of the first pick. Then t = (d·p)/(a·p) gives
    /// the point on the axis that matches the cursor offset d. Example: axis (1,0,0), view
    /// (0,0,-1), cursor offset (2,0.5,0) gives p=(1,0,0) and t=2.
    /// </summary>
    private void viewer_PickMouseMoveCustom(object sender, PickingMouseMoveCustomHandlerEventArgs args)
    {
      Vectorf viewDir = (sender as OpenGLViewer).GetCameraView().ViewDirection;
      Vectorf projection = currentPickInfo.Axis - ProjectVector(currentPickInfo.Axis, viewDir);
      Vectorf currentPoint = OpenGLUtilities.Point2dToPoint3d(args.CurrentX, args.CurrentY, currentPickInfo.DepthBufferZ);
      Vectorf moveCenter = currentPoint - currentPickInfo.StartPoint;
      Single distance;
      Single divider = currentPickInfo.Axis * projection;
      // When the axis nearly points along the view, a·p is near zero, and the move gives a
      // distance of 0 instead of dividing by it.
      if (Math.Abs(divider) > MatrixTransformationsHelper.Tolerance)
      {
        Single t = ((currentPoint - currentPickInfo.StartPoint) * projection) / divider;
        Vectorf worldPoint = currentPickInfo.StartPoint + t * currentPickInfo.Axis;
        if (currentPickInfo.AxisType == AxisType.Translation)
        {
          distance = (worldPoint - currentPickInfo.StartPoint).Length;
          // Dividing by the axis length gives |t| in axis units; in the example above,
          // |2·axis|/|axis| = 2.
          distance = distance / currentPickInfo.AxisNode.Axis.Length;
        }
        else
        {
          // For rotary axes, the distance is the length between the two points after
          // Point3dToPoint2d maps them.
          Vector2f intersAxis2 = OpenGLUtilities.Point3dToPoint2d(worldPoint);
          Vector2f curPos2 = OpenGLUtilities.Point3dToPoint2d(currentPickInfo.StartPoint);
          distance = (intersAxis2 - curPos2).Length;
        }
        // Because a·p equals |p|², the divider is positive, and this sign matches the sign of t.
        Single scalar = projection * moveCenter; 
        if (scalar < 0f)
        {
          distance = distance * -1f;
        }
        // Stored so that DrawItem can draw the red and green guide lines.
        currentPickInfo.IntersectionPoint = worldPoint;
        currentPickInfo.CurrentMousePos = currentPoint;
      }
      else
      {
        distance = 0f;
      }
      if (currentPickInfo == null)
      {
        MessageBox.Show(this, "viewer_PickMouseMoveCustom: currentPickInfo null");
      }
      else if (currentPickInfo.AxisNode == null)
      {
        MessageBox.Show(this, "viewer_PickMouseMoveCustom: currentPickInfo.AxisNode null");
      }

      if (simulator == null)
      {
        MessageBox.Show(this, "viewer_PickMouseMoveCustom: simulator null");
      }
      try
      {
        // The new value is the start value captured at the pick plus the total distance, so the
        // result does not depend on how many move events came before.
        SetAxesResult jogingResult = this.simulator.SetSingleAxis(currentPickInfo.AxisNode, currentPickInfo.StartValue + distance);

        if (this.ShowAxisPickingErrors)
        {
          StringBuilder sb = new StringBuilder();
          foreach (KeyValuePair<AxisNode, SetAxisValueResult> axisValueKv in jogingResult.AxisResults)
          {
            // LimitReached is reported only in UiRestrictionOnly mode. Results not named in the
            // switch get an empty message and are skipped.
            if (axisValueKv.Value != SetAxisValueResult.Ok)
            {
              String message = String.Empty;
              switch (axisValueKv.Value)
              {
                case SetAxisValueResult.LimitReached:
                  if (this.simulator.Options.AxisLimitMode == AxisLimitMode.UiRestrictionOnly)
                  {
                    message = String.Format("Axis limit for '{0}' reached!", axisValueKv.Key.Name);
                  }
                  break;
                case SetAxisValueResult.LinkedAxis:
                  message = String.Format("Axis '{0}' is mechanically linked!", axisValueKv.Key.Name);
                  break;
                case SetAxisValueResult.SpindleMode:
                  message = String.Format("Spindle mode is enabled for axis '{0}'!", axisValueKv.Key.Name);
                  break;
              }
              if (!String.IsNullOrEmpty(message))
              {
                // Messages are placed on separate lines in one dialog.
                if (sb.Length > 0)
                {
                  sb.AppendLine();
                }
                sb.Append(message);
              }
            }
          }
          if (sb != null && sb.Length > 0)
          {
            MessageBox.Show(this, sb.ToString(), "Error while jogging axis!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception from setting the axis is shown as a warning, and the drag goes on.
        MessageBox.Show(this, ex.Message, "Error while jogging axis!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Projects v1 onto v2, and v2 must be non-zero. Example: v1=(3,4,0), v2=(0,2,0) gives factor
    /// 8/4=2 and returns (0,4,0).
    /// </summary>
    private static Vectorf ProjectVector(Vectorf v1, Vectorf v2)
    {
      Single factor = (v1 * v2) / (v2 * v2);
      return factor * v2;
    }

    private void viewer_PickMouseDownCustom(object sender, PickingMouseDownCustomHandlerEventArgs args)
    {
      // The equality test requires Ctrl alone, with no other modifier held.
      if (Control.ModifierKeys == Keys.Control)
      {
        OpenGLUtilities.PickingInfo pi;
        // Only hits with ids above 1000 are looked up as machine nodes.
        if (OpenGLUtilities.PickPoint(args.WinX, args.WinY, out pi) && pi.Id > 1000)
        {
          MachineItemNode itemNode = this.simulator.GetNodeById(pi.Id);
          if (itemNode == null)
          {
            return;
          }
          // The hit geometry is moved through the nearest AxisNode above it. Setting
          // TriggerPickMouseMoveEvents makes the viewer call the mouse-move handler.
          AxisNode axisNode = itemNode.FindFirstAbove<AxisNode>();
          if (axisNode != null && axisNode.CanBePicked)
          {
            axisNode.Picked = true;
            currentPickInfo = new PickedObject(axisNode, pi.ScenePoint, pi.DepthBufferZ);
            args.PickedObject = currentPickInfo;
            this.startValue = axisNode.Value;
            args.TriggerPickMouseMoveEvents = true;
          }
        }
      }
    }

    /// <summary>
    /// Requires a simulator. After the box changes, the camera's near and far planes are fitted to
    /// it.
    /// </summary>
    public void UpdateBoundingBox()
    {
      BoundingBoxf box = null;
      MachineDefinitionNode node = simulator.MachineDefinition;
      if (node != null)
      {
        node.DoOnEachBelow<GeometryNode>(delegate(GeometryNode n)
        {
          if (n.IsVisible)
          {
            BoundingBoxf visiblebox = n.GetBoundingBox();
            if (box == null)
            {
              // The first visible box becomes the running union, and later boxes are added to it.
              box = visiblebox;
            }
            else if (visiblebox != null)
            {
              // Adding both corners of a box grows the union so it covers that whole box.
              box.Union(visiblebox.LowerLeft);
              box.Union(visiblebox.UpperRight);
            }
          }
        });
      }
      this.currentBoundingBox = box;
      this.CompleteSceneBoundingBox = this.currentBoundingBox;
      if (this.currentBoundingBox != null)
      {
        this.SetCameraView(this.GetCameraView().UpdateFarNearPlane(this.currentBoundingBox));
      }
    }

    /// <summary>
    /// This function compares two renderable objects based on the distance of their bounding box center to the camera's position.
    /// Use this function as a transparency comparer for the simulator to get a correct rendering order.
    /// </summary>
    private Int32 CompareObjectsByRelativePositionToCamera(IRenderable x, IRenderable y)
    {
      // Null arguments sort first. Each center's offset from the eye is measured along the view
      // direction. Example: eye at the origin, view (0,0,-2), centers at z=-5 and z=-1 give 5 and
      // 1, so the result is 1.
      if (Object.ReferenceEquals(x, y))
      {
        return 0;
      }
      if (x == null)
      {
        return -1;
      }
      if (y == null)
      {
        return 1;
      }
      Vectorf centerX = x.GetBoundingBox().Center;
      Vectorf centerY = y.GetBoundingBox().Center;
      CameraView currentView = this.GetCameraView();
      Vectorf distanceFromCamX = centerX - currentView.CameraEye;
      Vectorf distanceFromCamY = centerY - currentView.CameraEye;
      Vectorf viewDirection = currentView.ViewDirection;
      Single projectionX = distanceFromCamX * viewDirection / viewDirection.Length;
      Single projectionY = distanceFromCamY * viewDirection / viewDirection.Length;

      // return:
      // -1 if x < y
      //  0 if x == y
      //  1 if x > y      
      return Math.Sign(projectionX - projectionY);
    }

    private void DrawItem(Object sender, DrawHandlerEventArgs args)
    {
      try
      {
        // The picking pass draws the scene in its picking form, which PickPoint uses to report
        // object ids.
        if (args.Picking)
        {
          this.simulator.Draw(true);
        }
        else
        {
          this.simulator.Draw(false);
        }
        if (currentPickInfo != null && currentPickInfo.IntersectionPoint != null && currentPickInfo.CurrentMousePos != null)
        {
          // Depth testing and lighting are turned off so the lines show over the geometry.
          // PopAttrib restores the previous GL state.
          GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS);
          GL.Disable(GLEnum.GL_DEPTH_TEST);
          GL.Disable(GLEnum.GL_LIGHTING);

          GL.LineWidth(5);
          GL.Color3(Color.LimeGreen);
          // Green runs from the pick start to the cursor point, and red runs from the pick start
          // to the matching point on the axis.
          GL.Begin(GLEnum.GL_LINES);
          GL.Vertex3(currentPickInfo.StartPoint.X, currentPickInfo.StartPoint.Y, currentPickInfo.StartPoint.Z);
          GL.Vertex3(currentPickInfo.CurrentMousePos.X, currentPickInfo.CurrentMousePos.Y, currentPickInfo.CurrentMousePos.Z);
          GL.Color3(Color.Red);
          GL.Vertex3(currentPickInfo.StartPoint.X, currentPickInfo.StartPoint.Y, currentPickInfo.StartPoint.Z);
          GL.Vertex3(currentPickInfo.IntersectionPoint.X, currentPickInfo.IntersectionPoint.Y, currentPickInfo.IntersectionPoint.Z);
          GL.End();

          GL.PopAttrib();
        }
      }
      catch (Exception exc)
      {
        // DrawItem detaches itself so a failing draw does not throw again on every frame;
        // Initialize must be called again to draw once more.
        base.DrawCustom -= this.DrawItem;
        this.RaiseOnDrawExceptionEvent(exc);
      }
    }

    private void RaiseOnDrawExceptionEvent(Exception exp)
    {
      // The event is raised only when someone subscribes to it.
      if(this.OnDrawException != null)
      {
        this.OnDrawException(this, new DrawExceptionEventArgs(exp));
      }
    }

    private void RaiseRefreshEvent()
    {
      if (this.RefreshEvent != null)
      {
        this.RefreshEvent(this, EventArgs.Empty);
      }
    }

    private void VisualizerWinForms_BeginRendering(System.Object sender, EventArgs e)
    {
      // Takes the simulator lock for the whole render pass; EndRendering releases it.
      if (this.simulator != null)
      {
        this.simulator.LockForDrawing();
      }
    }

    private void VisualizerWinForms_EndRendering(System.Object sender, EventArgs e)
    {
      if (this.simulator != null)
      {
        this.simulator.UnlockForDrawing();
      }
    }
  }
}
