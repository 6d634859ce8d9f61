/*
 * Code-behind for the drawing status pane. Update reads the DrawCanvas sent with each request and
 * copies its pointer position, axis names, draw mode, anchor setting, mode type and active
 * function into properties that raise PropertyChanged. User actions flow the other way: the mode
 * toggles, the anchor toggle and the function combobox execute view-model commands or call
 * UpdateFunctionType, while zoom steps, zoom-to-fit and zoom value changes raise
 * ZoomValueChangedRequest. Two flags stop feedback loops. m_PreventComboboxFunctionChanged keeps a
 * combobox selection set in code from being sent back as a change. m_NotifyChanged silences zoom
 * requests during zoom-to-fit.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using ISOTracer.Controls.ToggleButton;
using ISOTracer.Data.Modes;
using ISOTracer.Data.System;
using ISOTracer.Drawing;
using ISOTracer.Drawing.Canvas;
using ISOTracer.Events;
using ISOTracer.Functions;
using Obnotec.TISIS.Common.Utils;

namespace ISOTracer.Controls.BottomPane
{
   internal partial class DrawBottomPane : BottomPaneBase
   {
      #region Attributes

      /// <summary>
      /// When false, ZoomOnValueChanged returns without raising a request; only ZoomToFitOnClick
      /// clears it, and it sets it back before returning.
      /// </summary>
      private bool m_NotifyChanged = true;
      private char m_AbscissaAxisName;
      private char m_OrdinateAxisName;
      private EnumModeType m_CurrentMode;
      /// <summary>
      /// Plan of the canvas origin taken at the last Update; FunctionChangeOnSelectionChanged
      /// passes it to FunctionBuilder, so before any Update it holds the enum default.
      /// </summary>
      private EnumPlan m_Plan;
      private double m_MinZoom;
      private double m_MaxZoom;
      private double m_Zoom;
      private bool m_AngleModeEnable;
      private bool m_LineModeEnable;

      private FunctionBase m_CurrentDrawFunction;
      /// <summary>
      /// True only while the CurrentDrawFunction setter changes the combobox selection, so that
      /// change is not treated as a user choice.
      /// </summary>
      private bool m_PreventComboboxFunctionChanged;

      private bool m_AutomaticAnchorsEnable;

      #endregion

      public event EventHandler<ZoomEventArgs> ZoomValueChangedRequest;

      public DrawBottomPane()
      {
         m_PreventComboboxFunctionChanged = false;
         // CanExecute allows a step only if it stays within the limits: with Zoom 1.0, SmallChange
         // 0.1 and MaxZoom 1.05, the result 1.1 exceeds the maximum and zoom in is disabled.
         // Slider is read only when the lambdas run, after InitializeComponent has created it.
         this.ZoomInCommand = new RelayCommand(_ => { ZoomInOut(1); }, _ => Zoom + this.Slider.SmallChange <= MaxZoom);
         this.ZoomOutCommand = new RelayCommand(_ => { ZoomInOut(-1); }, _ => Zoom - this.Slider.SmallChange >= MinZoom);
         this.Pointer = new Point();
         this.InitializeComponent();
         // Set after InitializeComponent, so the pane starts with angle mode shown as on.
         this.AngleModeEnable = true;
      }

      public ICommand ZoomInCommand
      {
         get;
         set;
      }

      public ICommand ZoomOutCommand
      {
         get;
         set;
      }

      public bool LineModeEnable
      {
         get => m_LineModeEnable;
         set
         {
            if (value != m_LineModeEnable)
            {
               m_LineModeEnable = value;
               this.OnPropertyChanged();
            }
         }
      }

      public bool AngleModeEnable
      {
         get => m_AngleModeEnable;
         set
         {
            if (value != m_AngleModeEnable)
            {
               m_AngleModeEnable = value;
               OnPropertyChanged();
            }
         }
      }

      public bool AutomaticAnchorsEnable
      {
         get => m_AutomaticAnchorsEnable;
         set
         {
            if (value != m_AutomaticAnchorsEnable)
            {
               m_AutomaticAnchorsEnable = value;
               OnPropertyChanged();
            }
         }
      }

      public char AbscissaAxisName
      {
         get => m_AbscissaAxisName;
         set
         {
            if (value != m_AbscissaAxisName)
            {
               m_AbscissaAxisName = value;
               OnPropertyChanged();
            }
         }
      }

      public char OrdinateAxisName
      {
         get => m_OrdinateAxisName;
         set
         {
            if (value != m_OrdinateAxisName)
            {
               m_OrdinateAxisName = value;
               OnPropertyChanged();
            }
         }
      }

      public EnumModeType CurrentMode
      {
         get => m_CurrentMode;
         set
         {
            if (value != m_CurrentMode)
            {
               m_CurrentMode = value;
               OnPropertyChanged();
            }
         }
      }

      public double MinZoom
      {
         get => m_MinZoom;
         set
         {
            if (value != m_MinZoom)
            {
               m_MinZoom = value;
               OnPropertyChanged();
            }
         }
      }

      public double MaxZoom
      {
         get => m_MaxZoom;
         set
         {
            if (value != m_MaxZoom)
            {
               m_MaxZoom = value;
               OnPropertyChanged();
            }
         }
      }

      public double Zoom
      {
         get => m_Zoom;
         set
         {
            if (value != m_Zoom)
            {
               m_Zoom = value;
               OnPropertyChanged();
               // ZoomPercent is derived from Zoom, so it is notified here too; a Zoom of 1.25
               // shows as 125.
               OnPropertyChanged("ZoomPercent");
            }
         }
      }

      public double ZoomPercent => Zoom * 100;

      public FunctionBase CurrentDrawFunction
      {
         get => m_CurrentDrawFunction;
         set
         {
            if (value != m_CurrentDrawFunction)
            {
               m_CurrentDrawFunction = value;
               // The guard keeps this selection change from reaching UpdateFunctionType; a null
               // value clears the selection.
               m_PreventComboboxFunctionChanged = true;
               this.FunctionCombobox.SelectedItem = value?.Name;
               m_PreventComboboxFunctionChanged = false;
               OnPropertyChanged();
            }
         }
      }

      public Point Pointer
      {
         get;
         set;
      }


      #region Events

      private void LineModeToggleButtonOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
      {
         CustomToggleButton thisButton = _Sender as CustomToggleButton;
         if (thisButton != null)
         {
            // Line and angle toggles exclude each other. Switching one off returns the canvas to
            // Free mode; switching it on turns the other off and requests its own mode. Marking
            // the event handled stops further routing of this mouse press.
            if (thisButton.IsChecked)
            {
               this.LineModeEnable = false;
               this.ISOTracerViewModel.ChangeDrawModeRequestCommand.Execute(EnumDrawMode.Free);
            }
            else
            {
               this.LineModeEnable = true;
               this.AngleModeEnable = false;
               this.ISOTracerViewModel.ChangeDrawModeRequestCommand.Execute(EnumDrawMode.Line);
            }

            _E.Handled = true;
         }
      }

      private void AngleModeToggleButtonOnPreviewMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
      {
         CustomToggleButton thisButton = _Sender as CustomToggleButton;
         if (thisButton != null)
         {
            if (thisButton.IsChecked)
            {
               this.AngleModeEnable = false;
               this.ISOTracerViewModel.ChangeDrawModeRequestCommand.Execute(EnumDrawMode.Free);
            }
            else
            {
               this.AngleModeEnable = true;
               this.LineModeEnable = false;
               this.ISOTracerViewModel.ChangeDrawModeRequestCommand.Execute(EnumDrawMode.Angle);
            }

            _E.Handled = true;
         }
      }

      private void ZoomOnValueChanged(object _Sender,
         System.Windows.RoutedPropertyChangedEventArgs<double> _E)
      {
         if (!m_NotifyChanged)
         {
            return;
         }

         OnZoomValueChangedRequest(new ZoomEventArgs(MinZoom, MaxZoom, Zoom, false));
      }

      private void AutomaticAnchorsToggleButtonOnPreviewMouseLeftButtonDown(object _Sender,
         MouseButtonEventArgs _E)
      {
         // The local flag is flipped first, then the new value is sent to the view-model command.
         AutomaticAnchorsEnable = !AutomaticAnchorsEnable;
         this.ISOTracerViewModel.AutomaticAnchorsChangeCommand.Execute(AutomaticAnchorsEnable);
         _E.Handled = true;
      }

      private void ZoomToFitOnClick(object _Sender, System.Windows.RoutedEventArgs _E)
      {
         // This is the only request here whose last argument is true. Zoom is then reset to 1
         // through the field and notified by hand. While m_NotifyChanged is false, a zoom value
         // change raised in the meantime sends no second request.
         m_NotifyChanged = false;
         OnZoomValueChangedRequest(new ZoomEventArgs(MinZoom, MaxZoom, Zoom, true));
         m_Zoom = 1;
         OnPropertyChanged("Zoom");
         OnPropertyChanged("ZoomPercent");
         m_NotifyChanged = true;
      }

      private void FunctionChangeOnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
      {
         if (m_PreventComboboxFunctionChanged)
         {
            return;
         }

         // Acts only when one item replaced another, so a first selection from empty or a cleared
         // selection sends nothing. The new function is built from the chosen name and m_Plan and
         // handed to the view model along with the current one.
         if (_E.RemovedItems.Count > 0 && _E.AddedItems.Count > 0)
         {
            var tmpFunction = FunctionBuilder.CreateFunction(_E.AddedItems[0].ToString(), m_Plan);
            this.ISOTracerViewModel.UpdateFunctionType(CurrentDrawFunction, tmpFunction);
         }
      }

      #endregion

      #region Private functions

      private void ZoomInOut(int _ZoomInOrOut)
      {

         // The direction is +1 or -1, so one step moves Zoom by one slider SmallChange; the range
         // check is left to the commands' CanExecute.
         this.Zoom += this.Slider.SmallChange * _ZoomInOrOut;
         OnZoomValueChangedRequest(new ZoomEventArgs(MinZoom, MaxZoom, Zoom, false));
      }

      /// <summary>
      /// The owner pushes its zoom state in here; these setters raise PropertyChanged but do not
      /// raise ZoomValueChangedRequest themselves.
      /// </summary>
      public void UpdateZoom(double _MinZoom, double _MaxZoom, double _Zoom)
      {
         MinZoom = _MinZoom;
         MaxZoom = _MaxZoom;
         Zoom = _Zoom;
      }

      #endregion


      public override void Update(BottomPaneInfoEventArgs _E)
      {
         // Only a DrawCanvas is handled; any other canvas leaves every value unchanged.
         if (!(_E.Canvas is DrawCanvas thisCanvas))
         {
            return;
         }

         byte decimalPoint = thisCanvas.IsoTracer.CoordinateSystem.DecimalPoint;

         Point pointer = thisCanvas.GetPointer();
         this.m_Plan = thisCanvas.IsoTracer.CoordinateSystem.Origin.Plan;

         // Coordinates are rounded to the coordinate system's decimal places and written into the
         // existing Pointer instance; with DecimalPoint 2, 12.3456 becomes 12.35.
         this.Pointer.RealX = Math.Round(pointer.RealX, decimalPoint);
         this.Pointer.RealY = Math.Round(pointer.RealY, decimalPoint);
         this.Pointer.X = Math.Round(pointer.X, decimalPoint);
         this.Pointer.Y = Math.Round(pointer.Y, decimalPoint);

         this.AbscissaAxisName = thisCanvas.IsoTracer.CoordinateSystem.Origin.AbscissaAxisName;
         this.OrdinateAxisName = thisCanvas.IsoTracer.CoordinateSystem.Origin.OrdinateAxisName;

         // Both flags come from the one DrawMode, so at most one is true, and any other mode
         // clears both.
         this.LineModeEnable = thisCanvas.DrawMode == EnumDrawMode.Line;
         this.AngleModeEnable = thisCanvas.DrawMode == EnumDrawMode.Angle;

         this.AutomaticAnchorsEnable = thisCanvas.AutomaticAnchorsEnabled;

         this.CurrentMode = thisCanvas.GetCurrentMode();

         // Free mode shows the selected function and Draw mode the function being drawn. Otherwise
         // the value is null, which clears the combobox through the setter; Free mode with nothing
         // selected also ends up null.
         if (this.CurrentMode == EnumModeType.Free && thisCanvas.SelectedFunction != null)
         {
            this.CurrentDrawFunction = thisCanvas.SelectedFunction;
         }
         else if (this.CurrentMode == EnumModeType.Draw)
         {
            this.CurrentDrawFunction = thisCanvas.GetCurrentDrawFunction();
         }
         else
         {
            this.CurrentDrawFunction = null;
         }
      }

      protected virtual void OnZoomValueChangedRequest(ZoomEventArgs _E)
      {
         this.ZoomValueChangedRequest?.Invoke(this, _E);
      }

      public override void Dispose()
      {
         base.Dispose();
      }
   }
}
