/*
 * Provides a fixed 1358 by 753 WPF drawing surface that scales itself to fill a ZoomControl parent
 * through a LayoutTransform, and leaves the actual drawing and key handling to subclasses. Each
 * render paints the file's background, an optional border, the subclass's Draw output and then the
 * pointer, in that order. Mouse moves update the pointer position and key presses are forwarded to
 * OnKeyAction, and both trigger a redraw. The settings subscription is made in the constructor,
 * the DrawManager and parent size handlers are attached on load, and Dispose detaches all of them.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ISOTracer.Data;
using ISOTracer.Data.Modes;
using ISOTracer.Data.Settings;
using ISOTracer.Drawing.Components;
using ISOTracer.Drawing.Tools.Dynamic;
using ISOTracer.Drawing.Tools.Fixed;
using ISOTracer.Drawing.Zoom;
using ISOTracer.Functions;
using ISOTracer.Steps;
using ISOTracer.Utilities;
using Obnotec.TISIS.CommandManager;

namespace ISOTracer.Drawing.Canvas
{
  public abstract class CanvasBase : System.Windows.Controls.Canvas, INotifyPropertyChanged, IDisposable, IResettable
  {
    /// <summary>
    /// The constructor locks the width and height to these values, and the parent's size is divided
    /// by them to get the scale factor.
    /// </summary>
    protected const int WIDTH = 1358;
    protected const int HEIGHT = 753;

    protected Window m_Window;
    protected DrawingSettings m_DrawingSettings;
    protected DynamicSettings m_DynamicSettings;
    /// <summary>
    /// Created once in the constructor and only reset afterwards, so subclasses can keep references
    /// to it.
    /// </summary>
    protected readonly PointerElement m_Pointer;
    protected EnumModeType m_CurrentModeType;
    /// <summary>
    /// These modifier flags are set by subclasses through OnKeyAction; this class only clears them.
    /// </summary>
    protected bool m_CtrlPressed;
    protected bool m_ShiftPressed;
    protected bool m_SpacePressed;
    /// <summary>
    /// Set only when the logical parent is a ZoomControl at load time; otherwise it stays null and
    /// Reset skips it.
    /// </summary>
    protected ZoomControl m_Parent;
    /// <summary>
    /// The border pen and background stay null until InitializeBorder runs with DrawBorder set to
    /// true.
    /// </summary>
    private Pen m_BorderPen;
    private Brush m_BorderBackground;

    public static readonly DependencyProperty ISOTracerViewModelProperty = DependencyProperty.Register("ISOTracerViewModel", typeof(ISOTracerViewModel), typeof(CanvasBase), new PropertyMetadata(null, new PropertyChangedCallback(ISOTracerViewModelPropertyChangedCallback)));

    public static readonly DependencyProperty IsoTracerProperty = DependencyProperty.Register("IsoTracer", typeof(ISOTracerFile), typeof(CanvasBase), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(CanvasBase.IsoTracerFilePropertyChangedCallback)));

    public static readonly DependencyProperty DrawBorderProperty = DependencyProperty.Register("DrawBorder", typeof (bool), typeof (CanvasBase), new PropertyMetadata(false, new PropertyChangedCallback(CanvasBase.DrawBorderPropertyChangedCallback)));

    /// <summary>
    /// The cast is to DrawCanvas, so any other CanvasBase subclass never receives
    /// OnISOTracerViewModelChanged.
    /// </summary>
    private static void ISOTracerViewModelPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
    {
      if (!(_D is DrawCanvas drawCanvas))
        return;
      drawCanvas.OnISOTracerViewModelChanged(_E);
    }

    public ISOTracerViewModel ISOTracerViewModel
    {
      get => (ISOTracerViewModel) this.GetValue(ISOTracerViewModelProperty);
      set => this.SetValue(ISOTracerViewModelProperty, value);
    }

    public ISOTracerFile IsoTracer
    {
      get => (ISOTracerFile) this.GetValue(IsoTracerProperty);
      set => this.SetValue(IsoTracerProperty, value);
    }

    /// <summary>
    /// As with the view-model callback, only a DrawCanvas gets OnISOTracerFileChanged.
    /// </summary>
    private static void IsoTracerFilePropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
    {
      if (!(_D is DrawCanvas drawCanvas))
        return;
      drawCanvas.OnISOTracerFileChanged(_E);
    }

    private static void DrawBorderPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
    {
      if (!(_D is CanvasBase canvasBase))
        return;
      if (_E.NewValue is bool)
        canvasBase.InitializeBorder();
    }

    public bool DrawBorder
    {
      get => (bool) this.GetValue(CanvasBase.DrawBorderProperty);
      set => this.SetValue(CanvasBase.DrawBorderProperty, value);
    }

    public ObservableCloneableTrackableCollection<FunctionBase> Elements { get; internal set; }

    protected CanvasBase()
    {
      Width = WIDTH;
      MinWidth = WIDTH;
      MaxWidth = WIDTH;
      Height = HEIGHT;
      MinHeight = HEIGHT;
      MaxHeight = HEIGHT;

      // Render pixel perfect
      SnapsToDevicePixels = true;
      UseLayoutRounding = true;

      m_CurrentModeType = EnumModeType.None;

      m_CtrlPressed = false;
      m_SpacePressed = false;
      m_ShiftPressed = false;
      ClipToBounds = true;
      // The system cursor is hidden because the pointer element is drawn in OnRender and acts as
      // the cursor.
      Cursor = Cursors.None;
      m_Pointer = new PointerElement();

      Loaded += OnLoaded;
      Unloaded += OnUnloaded;

      // Settings are read here, before the first render, because OnRender and RefreshBackground
      // use them.
      Initialize();
    }

    private void OnUnloaded(object _Sender, RoutedEventArgs _E)
    {
      // Unloading restores a scale of 1 and unhooks DrawManager, but the settings handler stays
      // attached until Dispose.
      LayoutTransform = new ScaleTransform(1, 1);
      DrawManager.Instance.InvalidateVisualRequest -= InstanceOnInvalidateVisualRequest;
    }

    private void Initialize()
    {
      m_DrawingSettings = ((DrawingSettings) SettingsManager.Instance[typeof(DrawingSettings)]);
      m_DynamicSettings = ((DynamicSettings) SettingsManager.Instance[typeof(DynamicSettings)]);
      m_DrawingSettings.PropertyChanged += DrawingSettingsOnPropertyChanged;
      RefreshBackground();
    }

    private void InstanceOnInvalidateVisualRequest(object _Sender, EventArgs _E)
    {
      InvalidateVisual();
    }

    private void ParentOnSizeChanged(object _Sender, SizeChangedEventArgs _E)
    {
      // For example, a parent of 679 by 376.5 gives a scale of 0.5 on both axes; a parent with a
      // different aspect ratio stretches the canvas unevenly.
      LayoutTransform = new ScaleTransform(_E.NewSize.Width/WIDTH, _E.NewSize.Height/HEIGHT);
    }

    protected virtual void DrawingSettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
    {
      // Only a background colour change rebuilds the brush; every other setting change just
      // triggers a redraw.
      if (_E.PropertyName == nameof(DrawingSettings.BackgroundColor))
      {
        RefreshBackground();
      }
      InvalidateVisual();
    }

    private void InitializeBorder()
    {
      if (DrawBorder)
      {
        m_BorderPen = new Pen(Brushes.Black, 2);
        m_BorderBackground = Brushes.Transparent;
      }
      else
      {
        m_BorderPen = null;
        m_BorderBackground = null;
      }
    }

    public virtual void Reset()
    {
      m_Parent?.Reset();
      m_Pointer.Reset();

      Children.Clear();
      m_CtrlPressed = false;
      m_ShiftPressed = false;
      m_SpacePressed = false;
    }

    public virtual void Dispose()
    {
      Children.Clear();
      Loaded -= OnLoaded;
      Unloaded -= OnUnloaded;
      if (Parent is FrameworkElement frameworkElement)
      {
        frameworkElement.SizeChanged -= ParentOnSizeChanged;
      }
      m_DrawingSettings.PropertyChanged -= DrawingSettingsOnPropertyChanged;
      DrawManager.Instance.InvalidateVisualRequest -= InstanceOnInvalidateVisualRequest;
    }

    public EnumModeType GetCurrentMode()
    {
      return m_CurrentModeType;
    }

    public Data.System.Point GetPointer()
    {
      return m_Pointer.Position;
    }

    /// <summary>
    /// Snaps the mouse point to the nearest multiple of an angle step around the first point, using
    /// 90 degrees in Line mode and AngleShiftMode otherwise. For example, with a 45 degree step and
    /// a measured angle of 100 degrees, 100/45 rounds to 2, which gives 90 degrees.
    /// </summary>
    protected Data.System.Point CalculateAnglePoint(Data.System.Point _CurrentMousePoint, Data.System.Point _FirstPoint, EnumDrawMode _DrawMode)
    {
      var result = new Data.System.Point();

      var alphaRadians = MathUtilities.GetAngle(_FirstPoint.ToVector(false), _CurrentMousePoint.ToVector(false), false);
      double modeAngle = _DrawMode == EnumDrawMode.Line ? 90d : m_DrawingSettings.AngleShiftMode;
      modeAngle = MathUtilities.ConvertDegree2Radians(modeAngle);

      var iMode = (int)Math.Round(alphaRadians / modeAngle);

      // The length comes from SquaredDistance, and the cos and sin of the snapped angle split it
      // into X and Y offsets.
      var dDist = MathUtilities.SquaredDistance(_FirstPoint.ToVector(false), _CurrentMousePoint.ToVector(false));

      var dAlpha = modeAngle * iMode;

      double dDx = dDist * Math.Cos(dAlpha);
      double dDy = dDist * Math.Sin(dAlpha);

      // The offsets are truncated to whole units before they are added to the first point.
      result.X = _FirstPoint.X + (int)dDx;
      result.Y = _FirstPoint.Y + (int)dDy;

      // IsoTracer and its coordinate system must be set here, because this line dereferences them
      // without a null check.
      result.RealX = IsoTracer.CoordinateSystem.GetRealPointX(result.X);
      result.RealY = IsoTracer.CoordinateSystem.GetRealPointY(result.Y);

      return result;
    }

    protected void RefreshBackground()
    {
      // A colour string with a zero alpha such as "#00FFFFFF" is rewritten to "#01FFFFFF" and
      // stored back in the settings. The new value no longer starts with "#00", so a second pass
      // leaves it alone.
      if (m_DrawingSettings.BackgroundColor.ToString().StartsWith("#00"))
      {
        m_DrawingSettings.BackgroundColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString(m_DrawingSettings.BackgroundColor.ToString().Replace("#00", "#01")));
      }
      Background = m_DrawingSettings.BackgroundColor;
    }

    protected abstract void OnKeyAction(Key _Key, bool _IsDown);
    protected abstract void Draw(DrawingComponent _DrawingComponent);
    protected abstract void OnISOTracerFileChanged(DependencyPropertyChangedEventArgs _E);
    protected abstract void OnISOTracerViewModelChanged(DependencyPropertyChangedEventArgs _E);

    private void OnLoaded(object _Sender, RoutedEventArgs _E)
    {
      m_Window = Window.GetWindow(this);
      DrawManager.Instance.InvalidateVisualRequest += InstanceOnInvalidateVisualRequest;
      Focusable = true;
      Keyboard.Focus(this);

      // Scaling only happens under a ZoomControl; under any other parent the canvas stays at its
      // fixed size.
      if (Parent is ZoomControl zoomControl)
      {
        m_Parent = zoomControl;
        m_Parent.ClipToBounds = true;
        // The first scale is taken from the parent's current size, and later sizes arrive through
        // ParentOnSizeChanged.
        LayoutTransform = new ScaleTransform(m_Parent.ActualWidth/WIDTH, m_Parent.ActualHeight/HEIGHT);
        m_Parent.SizeChanged += ParentOnSizeChanged;
      }
    }

    /// <summary>
    /// The pointer is drawn last so it always sits on top of the subclass's drawing.
    /// </summary>
    protected override void OnRender(DrawingContext _DrawingContext)
    {
      base.OnRender(_DrawingContext);

      var drawingComponent = new DrawingComponent(_DrawingContext, m_DrawingSettings, m_DynamicSettings, ActualWidth, ActualHeight);

      IsoTracer?.Background?.Draw(drawingComponent);

      if (DrawBorder)
      {
        // Drawn after the file background and before Draw, so subclass content can cover the
        // border.
        _DrawingContext.DrawRectangle(m_BorderBackground, m_BorderPen, new Rect(0, 0, ActualWidth, ActualHeight));
      }

      Draw(drawingComponent);

      m_Pointer.Draw(drawingComponent);
    }

    protected override void OnMouseEnter(MouseEventArgs _E)
    {
      base.OnMouseEnter(_E);

      // Modifiers is compared as a whole set, so holding Ctrl together with Shift clears both
      // flags. This drops flags whose keys were released while the mouse was outside the canvas.
      if (Keyboard.Modifiers != ModifierKeys.Control)
        m_CtrlPressed = false;
      if (Keyboard.Modifiers != ModifierKeys.Shift)
        m_ShiftPressed = false;
      if (!Keyboard.IsKeyDown(Key.Space))
        m_SpacePressed = false;

      Keyboard.Focus(this);
    }

    protected override void OnMouseDown(MouseButtonEventArgs _E)
    {
      base.OnMouseDown(_E);
    }

    protected override void OnMouseMove(MouseEventArgs _E)
    {
      base.OnMouseMove(_E);
      var mousePos = _E.GetPosition(this);

      // With a coordinate system the screen point is mapped through CreatePoint; without one the
      // raw pixel position is used.
      if (IsoTracer?.CoordinateSystem != null)
      {
        m_Pointer.Position = IsoTracer?.CoordinateSystem.CreatePoint(mousePos.X, mousePos.Y);
      }
      else
      {
        m_Pointer.Position = new Data.System.Point(mousePos.X, mousePos.Y);
      }

      // A full redraw on every move keeps the drawn pointer under the mouse.
      InvalidateVisual();
    }

    protected override void OnKeyDown(KeyEventArgs _E)
    {
      base.OnKeyDown(_E);
      
      // Auto-repeat key-downs are filtered out, but every key-up is forwarded, so each press
      // reaches OnKeyAction once for down and once for up.
      if (!_E.IsRepeat)
        OnKeyAction(_E.Key, true);
      InvalidateVisual();
    }

    protected override void OnKeyUp(KeyEventArgs _E)
    {
      base.OnKeyUp(_E);
      OnKeyAction(_E.Key, false);
      InvalidateVisual();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name when none is passed.
    /// </summary>
    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
  }
}
