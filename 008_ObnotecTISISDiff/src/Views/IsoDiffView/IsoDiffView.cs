/*
 * Provides a fixed, top-aligned view for ISO diffs that the tree treats as a leaf that cannot be
 * closed. Its label comes from localized resources on every read, it has no children and never
 * expands, and Save, Show and Hide do nothing. Initialize only stores the shared MainViewModel.
 * The setters that raise PropertyChanged let bindings follow MenuBar, VisibleInMainMenu,
 * IsSelected and MainViewModel.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Views.CanalsView;

namespace Obnotec.TISISDiff.Views.IsoDiffView
{
    public partial class IsoDiffView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region Implicit

        public void Save()
        {
        }

        /// <summary>
        /// Looked up on every read, so the text follows the current localization; no change
        /// notification is raised for it.
        /// </summary>
        public string Label
        {
            get { return LocalizationManager.GetLocalizedString("ViewLabel_IsoDiff", false); }
        }

        public UserControl View
        {
            get { return this; }
        }

        private UserControl m_MenuBar;

        public UserControl MenuBar
        {
            get { return m_MenuBar; }
            set
            {
                m_MenuBar = value;
                OnPropertyChanged("MenuBar");
            }
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        /// <summary>
        /// A new BitmapImage is decoded from the assembly's graphic icon on each read; the selected
        /// image is the same icon.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri("/Obnotec.Apps.Compare;component/Images/graphic.ico", UriKind.Relative);
                bi.EndInit();

                return bi;
            }
        }

        public ImageSource ImageSelected
        {
            get
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri("/Obnotec.Apps.Compare;component/Images/graphic.ico", UriKind.Relative);
                bi.EndInit();

                return bi;
            }
        }

        private bool m_VisibleInMainMenu;

        public EnumViewAlignment Alignment => EnumViewAlignment.Top;

        public bool VisibleInMainMenu
        {
            get { return m_VisibleInMainMenu; }
            set
            {
                m_VisibleInMainMenu = value;
                OnPropertyChanged(nameof(VisibleInMainMenu));
            }
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }

        #endregion Implicit

        #region IDisposable Interface

        public void Dispose()
        {
        }

        #endregion IDisposable Interface

        #region Tree Properties

        /// <summary>
        /// Returns a fresh empty collection on every read, so items a caller adds are not kept and
        /// the node shows no children.
        /// </summary>
        public ObservableCollection<IView> SubViews
        {
            get { return new ObservableCollection<IView>(); }
        }

        /// <summary>
        /// Always false with no setter, so the node never expands.
        /// </summary>
        public bool IsChildExpanded
        {
            get { return false; }
        }

        private bool m_IsSelected;

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// IsClosable is false and Close refuses by returning false, so the host keeps this view
        /// open.
        /// </summary>
        public bool IsClosable => false;

        public bool Close()
        {
            return false;
        }

        #endregion Tree Properties

        #region Property

        /// <summary>
        /// Marks this view as the ISO diff kind of comparison.
        /// </summary>
        public EnumTypeDiff DiffType => EnumTypeDiff.IsoDiff;

        private MainViewModel m_MainViewModel;

        public MainViewModel MainViewModel
        {
            get { return m_MainViewModel; }
            set
            {
                m_MainViewModel = value;
                OnPropertyChanged(nameof(MainViewModel));
            }
        }

        #endregion Property

        #region INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the null check avoids invoking
        /// an event with no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion INotifyPropertyChanged Interface
    }
}
