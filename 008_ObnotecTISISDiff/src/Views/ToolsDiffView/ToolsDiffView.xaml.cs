/*
 * Provides the tools diff page as an IView: a localized label, normal and selected menu icons, top
 * alignment and the ToolsDiff diff type. Initialize hands it the MainViewModel, while MenuBar,
 * VisibleInMainMenu and IsSelected are settable state that raise PropertyChanged for bindings. The
 * view cannot be closed, has no sub-views, and its Save, Show, Hide and Dispose members do
 * nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Views.ToolsDiffView
{
   public partial class ToolsDiffView : IView, IDisposable, INotifyPropertyChanged
   {
      #region Attributs

      private MainViewModel mMainViewModel;
      private UserControl mMenuBar;
      private bool mVisibleInMainMenu;
      private bool mIsSelected;

      #endregion Attributs

      #region Constructors

      public ToolsDiffView()
      {
         InitializeComponent();
      }

      #endregion Constructors

      #region methods

      public void Save()
      {
      }

      public void Dispose()
      {
      }

      #endregion methods

      #region Properties
      /// <summary>
      /// The string is looked up on each read, so the header follows the current localization
      /// whenever it is read again.
      /// </summary>
      public string Label => LocalizationManager.GetLocalizedString("ToolsDiffViewHeader", false);

      public UserControl View => this;

      public UserControl MenuBar
      {
         get => mMenuBar;
         set
         {
            mMenuBar = value;
            OnPropertyChanged(nameof(MenuBar));
         }
      }

      public void Show()
      {
      }

      public void Hide()
      {
      }

      public ImageSource Image
      {
         get
         {
            // A new BitmapImage is built on every read, so each call returns a different object.
            var mImage = new BitmapImage();

            mImage.BeginInit();
            // Pack URI into the Obnotec.TISISDiff assembly; the image must be built as a Resource
            // at that path or loading fails.
            mImage.UriSource = new Uri("pack://application:,,,/Obnotec.TISISDiff;component/Views/CanalsView/Images/Diff.png", UriKind.RelativeOrAbsolute);
            mImage.EndInit();
            return mImage;
         }
      }

      public ImageSource ImageSelected
      {
         get
         {
            var mImage = new BitmapImage();

            mImage.BeginInit();
            // Uses the same resource folder as Image, with the white variant for the selected
            // state.
            mImage.UriSource = new Uri(
                                       "pack://application:,,,/Obnotec.TISISDiff;component/Views/CanalsView/Images/Diff_white.png",
                                       UriKind.RelativeOrAbsolute);
            mImage.EndInit();
            return mImage;
         }
      }

      public EnumViewAlignment Alignment => EnumViewAlignment.Top;

      public bool VisibleInMainMenu
      {
         get => mVisibleInMainMenu;
         set
         {
            mVisibleInMainMenu = value;
            OnPropertyChanged(nameof(VisibleInMainMenu));
         }
      }

      public void Initialize(MainViewModel _MainViewModel)
      {
         // Assigning through the property notifies bindings on MainViewModel.
         MainViewModel = _MainViewModel;
      }

      /// <summary>
      /// Each read returns a new empty collection, so items added to it are not kept.
      /// </summary>
      public ObservableCollection<IView> SubViews => new ObservableCollection<IView>();

      public bool IsChildExpanded => false;

      public bool IsSelected
      {
         get => mIsSelected;
         set
         {
            mIsSelected = value;
            OnPropertyChanged(nameof(IsSelected));
         }
      }

      /// <summary>
      /// Together with Close returning false, this keeps the page open, and callers always get
      /// false as the close result.
      /// </summary>
      public bool IsClosable => false;

      public bool Close()
      {
         return false;
      }


      public EnumTypeDiff DiffType => EnumTypeDiff.ToolsDiff;

      public MainViewModel MainViewModel
      {
         get => mMainViewModel;
         set
         {
            mMainViewModel = value;
            OnPropertyChanged(nameof(MainViewModel));
         }
      }

      #endregion Properties

      #region INotifyPropertyChanged

      public event PropertyChangedEventHandler PropertyChanged;

      protected virtual void OnPropertyChanged(string _PropertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
      }

      #endregion INotifyPropertyChanged
   }
}
