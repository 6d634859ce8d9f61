/*
 * Hosts the TISIS virtual keyboard in a WPF control and keeps the keyboard manager's window sized
 * and placed to match the control on screen. The constructor subscribes to manager property
 * changes, SizeChanged and Loaded. OnLoaded passes DefaultHeight and Draggable to the manager and
 * sets Height from the keyboard state. Size changes, language changes and window width or left
 * changes all end in RefreshKeys, which turns the control's position into screen coordinates for
 * the manager. Exceptions are caught and sent to ExceptionHandler, which reports them as debug
 * text instead of rethrowing.
 */
namespace Obnotec.TISIS.Keyboard.Common.Controls
{
   #region Using Directives

   using System;
   using System.ComponentModel;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Threading;

   using Obnotec.TISIS.Keyboard.ExternalInterface;

   #endregion

   /// <summary>
   /// Provides the "main" user interface element for the TISIS virtual keyboard.
   /// </summary>
   public class KeyboardControl : UserControl, INotifyPropertyChanged
   {
      #region [Private Fields] ----------------------------------------------------

      /// <summary>
      /// Backing field for DefaultHeight; RefreshKeys subtracts the manager's keyboard height from
      /// it to get the height offset.
      /// </summary>
      private Double mDefaultHeightField;
      /// <summary>
      /// Assigned in the constructor and assigned again in OnLoaded.
      /// </summary>
      private KeyboardManager mKeyboardManager;
   
      /// <summary>
      /// Kept locally so OnLoaded can pass the value on even if it was set before the control
      /// loaded.
      /// </summary>
      private Boolean draggable;

      #endregion
   
      #region Constructors

      /// <summary>Initializes a new instance of the KeyboardControl class.</summary>
      public KeyboardControl()
      {
         mKeyboardManager = KeyboardManager.CreateInstance();
         // Language changes set the control's Height; window width or left changes only reposition
         // the keyboard.
         mKeyboardManager.PropertyChanged += KeyboardManagerOnPropertyChanged;

         this.SizeChanged += OnSizeChanged;
         Loaded += OnLoaded;
      }

      #endregion

      #region [Private Methods] --------------------------------------------------

      private void KeyboardManagerOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
      {
         String propertyName = _E.PropertyName;
         if (propertyName == "XAML_LanguageISO2")
         {  
            // Default state takes the layout height, and any other state takes
            // VirtualKeyboardStumpfHeight.
            switch (mKeyboardManager.VirtualKeyboardState)
            {
               case EnumKeyboardState.Default:
                  Height = mKeyboardManager.VirtualKeyboardLayoutHeight;
                  break;
               default:
                  Height = mKeyboardManager.VirtualKeyboardStumpfHeight;
                  // Queued instead of called directly. If Height and ActualHeight still differ
                  // when it runs, RefreshKeys returns early and the SizeChanged handler calls it
                  // again once the new height is applied.
                  Object result =
                     Dispatcher.BeginInvoke(
                        DispatcherPriority.Normal,
                        new Action(RefreshKeys));
                  break;
            }
         }
         else if (
            propertyName == "XAML_WindowWidth" ||
            propertyName == "XAML_WindowLeft")
         {
            // Background priority lets pending higher-priority dispatcher work run before the
            // keyboard is repositioned.
            Dispatcher.BeginInvoke(
               DispatcherPriority.Background,
               new Action(RefreshKeys));
         }
      }
      
      private void OnSizeChanged(object _Sender, SizeChangedEventArgs _SizeChangedEventArgs)
      {
         if (_SizeChangedEventArgs.HeightChanged)
         {
            // If layout shrinks the control to zero height, the previous height is put back. For
            // example, 300 to 0 sets Height to 300, but 0 to 0 is left alone.
            if (_SizeChangedEventArgs.NewSize.Height == 0d)
            {
               if (_SizeChangedEventArgs.PreviousSize.Height != 0)
               {
                  Height = _SizeChangedEventArgs.PreviousSize.Height;
               }
            }
         }
         
         // Runs for width-only changes as well, since the keyboard window width follows
         // ActualWidth.
         RefreshKeys();
      }

      #endregion

      /// <summary>Raised when a property on this object has a new value.</summary>
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>Raises this object's PropertyChanged event.</summary>
      /// <param name="_PropertyName">The property that has a new value.</param>
      protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
      {
         PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
         propertyChangedEventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
      }

      #region [Private Methods] --------------------------------------------------

      private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
      {
         try
         {
            // Reassigned here; the PropertyChanged handler was attached in the constructor to the
            // instance created there.
            mKeyboardManager = KeyboardManager.CreateInstance();
            mKeyboardManager.VirtualKeyboardDefaultHeight = DefaultHeight;
            mKeyboardManager.VirtualKeyboardWindowDraggable = Draggable;
            switch (mKeyboardManager.VirtualKeyboardState)
            {
               case EnumKeyboardState.Default:
                  // On load, Default state uses VirtualKeyboardHeight, whereas a language change
                  // uses VirtualKeyboardLayoutHeight.
                  Height = mKeyboardManager.VirtualKeyboardHeight;
                  break;
               default:
                  Height = mKeyboardManager.VirtualKeyboardStumpfHeight;
                  break;
            }
            
            RefreshKeys();
         }
         catch (Exception _Exception)
         {
            ExceptionHandler(_Exception);
         }
      }

      private void RefreshKeys()
      {
         // Skips work until layout has applied the requested height and both heights are positive
         // numbers. For example, Height 300 with ActualHeight 250 differs by 50 and returns;
         // Height is NaN while unset.
         if (Math.Abs(Height - ActualHeight) > 1.0d ||
             ActualHeight <= Double.Epsilon ||
             Double.IsNaN(ActualHeight) ||
             Height <= Double.Epsilon ||
             Double.IsNaN(Height))
         {
            return;
         }

         try
         {
            // Null while the control is not inside a Window, in which case nothing is updated.
            Window parentWindow = Window.GetWindow(this);
            if (parentWindow != null)
            {
               // Adding the window's screen origin to the control's offset inside the window gives
               // the control's screen position.
               Point winPosTL = parentWindow.PointToScreen(new Point(0.0d, 0.0d));
               Point keyboardPosTL = TransformToAncestor(parentWindow).Transform(new Point(0.0d, 0.0d));

               mKeyboardManager.VirtualKeyboardWindowWidth = ActualWidth;
               // For example, DefaultHeight 300 and VirtualKeyboardHeight 250 give an offset of
               // 50.
               mKeyboardManager.VirtualKeyboardHeightOffset = DefaultHeight - mKeyboardManager.VirtualKeyboardHeight;
               // Width and offset are set before the refresh; left and top are set after it.
               mKeyboardManager.RefreshVirtualKeyboard();
               mKeyboardManager.VirtualKeyboardWindowLeft = keyboardPosTL.X + winPosTL.X;

               if (mKeyboardManager.VirtualKeyboardState == EnumKeyboardState.Default)
               {
                  Double windowHeight = mKeyboardManager.VirtualKeyboardWindowHeight;
                  // Window at screen Y 200, control at Y 500 and keyboard window height 300 give
                  // top 400, so the keyboard window ends at the control's top edge.
                  mKeyboardManager.VirtualKeyboardWindowTop = keyboardPosTL.Y - windowHeight + winPosTL.Y;
               }
               else
               {
                  // In other states the keyboard window's top lines up with the control's top
                  // edge.
                  mKeyboardManager.VirtualKeyboardWindowTop = keyboardPosTL.Y + winPosTL.Y;
               }
            }
         }
         catch (Exception _Exception)
         {
            ExceptionHandler(_Exception);
         }   
      }

      private void ExceptionHandler(Exception _Exception)
      {
         // Combines the template key, the current method, and the exception message and stack
         // trace. The result goes through Debug with two trailing newlines, and the caller
         // continues afterwards.
         String msg = String.Format("XAML_KeyboardControl_ErrorMessageTemplate",
            MethodInfo.GetCurrentMethod(),
            _Exception.Message,
            _Exception.StackTrace);

         Debug.SendDebugTextMessage(
            Debug.GetSender("XAML_KeyboardControl_Name"),
            String.Concat(msg, Environment.NewLine, Environment.NewLine));
      }

      #endregion


      #region [Public Methods] ----------------------------------------------------

      /// <summary>
      /// Hides the virtual keyboard (Makes it invisible).
      /// </summary>
      public void Hide()
      {
         try
         {
            // Hiding sets the manager's visibility directly, while Show goes through
            // ShowVirtualKeyboard.
            mKeyboardManager.VirtualKeyboardVisibility = Visibility.Collapsed;
         }
         catch (Exception _Exception)
         {
            ExceptionHandler(_Exception);
         }
      }

      /// <summary>
      /// Shows the virtual keyboard (Makes it visible).
      /// </summary>
      public void Show()
      {
         try
         {
            mKeyboardManager.ShowVirtualKeyboard();
         }
         catch (Exception _Exception)
         {
            ExceptionHandler(_Exception);
         }
      }

      #endregion
      
      #region [Public Properties] -------------------------------------------------

      /// <summary>Determines whether the virtual keyboards window is draggable.</summary>
      public Boolean Draggable
      {
         get =>
            draggable;
         set
         {
            // Stored before the manager call, so the value and the change notification survive
            // even if that call throws.
            draggable = value;
            try
            {
               mKeyboardManager.VirtualKeyboardWindowDraggable = value;
            }
            catch (Exception _Exception)
            {
               ExceptionHandler(_Exception);
            }

            this.OnPropertyChanged(nameof(Draggable));
         }
      }
   
      /// <summary>Gets or sets the default height for this element.</summary>
      public Double DefaultHeight
      {
         get =>
            mDefaultHeightField;
         set
         {
            // Not sent to the manager here; OnLoaded and RefreshKeys read it, and every set raises
            // a change, even to the same value.
            mDefaultHeightField = value;
            this.OnPropertyChanged(nameof(DefaultHeight));
         }
      }

      #endregion
   }
}
