/*
 * Base class for fixed-height status panes. It holds an ISOTracerViewModel dependency property.
 * Whenever that property changes, the pane leaves the old model's BottomPaneUpdateRequest event
 * and joins the new one's. Each request that arrives is passed to the abstract Update, which
 * derived panes implement to refresh their shown values. The base also supplies
 * INotifyPropertyChanged for the derived panes' own properties. Dispose detaches from whichever
 * model is set at that moment.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Events;

namespace ISOTracer.Controls.BottomPane
{
   internal abstract class BottomPaneBase : Grid, INotifyPropertyChanged, IDisposable
   {
      public static readonly DependencyProperty ISOTracerViewModelProperty = DependencyProperty.Register(
         "ISOTracerViewModel", typeof(ISOTracerViewModel), typeof(BottomPaneBase),
         new PropertyMetadata(null, ISOTracerViewModelPropertyChangedCallback));


      /// <summary>
      /// Height, MinHeight and MaxHeight are all 30, so the pane keeps a fixed 30-unit height
      /// whatever its container offers.
      /// </summary>
      protected BottomPaneBase()
      {
         this.Margin = new Thickness(5);
         this.Height = 30;
         this.MinHeight = 30;
         this.MaxHeight = 30;
      }

      private static void ISOTracerViewModelPropertyChangedCallback(DependencyObject _D,
         DependencyPropertyChangedEventArgs _E)
      {
         BottomPaneBase thisContext = _D as BottomPaneBase;
         if (thisContext is null)
         {
            return;
         }

         // The old model is detached before the new one is attached, so a replaced model no longer
         // drives Update; either value may be null.
         ISOTracerViewModel oldViewModel = _E.OldValue as ISOTracerViewModel;
         if (oldViewModel != null)
         {
            oldViewModel.BottomPaneUpdateRequest -= thisContext.OnBottomPaneUpdateRequest;
         }

         ISOTracerViewModel newViewModel = _E.NewValue as ISOTracerViewModel;
         if (newViewModel != null)
         {
            newViewModel.BottomPaneUpdateRequest += thisContext.OnBottomPaneUpdateRequest;
         }
      }

      public ISOTracerViewModel ISOTracerViewModel
      {
         get => (ISOTracerViewModel) GetValue(ISOTracerViewModelProperty);
         set => SetValue(ISOTracerViewModelProperty, value);
      }

      private void OnBottomPaneUpdateRequest(object _Sender, BottomPaneInfoEventArgs _E)
      {
         this.Update(_E);
      }

      public virtual void Dispose()
      {
         if (this.ISOTracerViewModel != null)
         {
            this.ISOTracerViewModel.BottomPaneUpdateRequest -= OnBottomPaneUpdateRequest;
         }
      }


      #region PropertyChanged

      public event PropertyChangedEventHandler PropertyChanged;

      protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
      }

      #endregion

      /// <summary>
      /// Called once for each update request raised by the current view model, with that request's
      /// arguments.
      /// </summary>
      public abstract void Update(BottomPaneInfoEventArgs _E);
   }
}
