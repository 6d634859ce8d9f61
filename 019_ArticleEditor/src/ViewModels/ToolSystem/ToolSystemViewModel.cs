/*
 * Bindable state for one tool system: its title, id, type, owning group container, a collection of
 * rectangle view models, and an image. Setting the image path also builds a new BitmapImage from a
 * file URI, so both properties raise change notifications. Every setter notifies, even when the
 * value is unchanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;
using System;
using ArticleEditor.Annotations;
using Obnotec.TISIS.Database;

namespace ArticleEditor.ViewModels.ToolSystem
{
    public class ToolSystemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Fields are set directly without notification, apart from Type, which goes through its
        /// setter. That setter raises PropertyChanged before anyone can have subscribed. The
        /// rectangle collection always starts as a new empty instance, so it is never null after
        /// construction.
        /// </summary>
        public ToolSystemViewModel(string _Title = "", int _ToolSystemId = 0, ToolSystemGroupsContainerViewModel _ToolSystemGroupsContainerViewModel = null, EnumToolSystemType _Type = EnumToolSystemType.Feed)
        {
            m_Title = _Title;
            m_ToolSystemId = _ToolSystemId;
            m_ToolSystemRectangleViewModels = new ObservableCollection<ToolSystemRectangleViewModel>();
            m_ToolSystemGroupsContainerViewModel = _ToolSystemGroupsContainerViewModel;
            Type = _Type;
        }
        #region INPC
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps a subscriber that detaches between the null
            // check and the call from causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
        #region Properties
        public string Title
        {
            get { return m_Title; }
            set
            {
                m_Title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Replacing the whole collection notifies here. Adding or removing items notifies through
        /// the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<ToolSystemRectangleViewModel> ToolSystemRectangleViewModels
        {
            get { return m_ToolSystemRectangleViewModels; }
            set
            {
                m_ToolSystemRectangleViewModels = value;
                OnPropertyChanged(nameof(ToolSystemRectangleViewModels));
            }
        }

        public string ToolSystemImagePath
        {
            get { return m_ToolSystemImagePath; }
            set
            {
                m_ToolSystemImagePath = value;
                OnPropertyChanged(nameof(ToolSystemImagePath));
                ToolSystemImage = new BitmapImage(new Uri(@"File://" + value));
            }
        }

        /// <summary>
        /// The image can also be assigned directly, in which case it no longer has to match
        /// ToolSystemImagePath.
        /// </summary>
        public BitmapImage ToolSystemImage
        {
            get { return m_ToolSystemImage; }
            set
            {
                m_ToolSystemImage = value;
                OnPropertyChanged(nameof(ToolSystemImage));
            }
        }

        public int ToolSystemId
        {
            get { return m_ToolSystemId; }
            set
            {
                m_ToolSystemId = value;
                OnPropertyChanged(nameof(ToolSystemId));
            }
        }

        public ToolSystemGroupsContainerViewModel ToolSystemGroupsContainerViewModel
        {
            get { return m_ToolSystemGroupsContainerViewModel; }
            set
            {
                m_ToolSystemGroupsContainerViewModel = value;
                OnPropertyChanged(nameof(ToolSystemGroupsContainerViewModel));
            }
        }

        public EnumToolSystemType Type
        {
            get { return m_Type; }
            set
            {
                m_Type = value;
                OnPropertyChanged(nameof(Type));
            }
        }
        #endregion
        #region Fields
        private ObservableCollection<ToolSystemRectangleViewModel> m_ToolSystemRectangleViewModels;
        private string m_ToolSystemImagePath;
        private BitmapImage m_ToolSystemImage;
        private string m_Title;
        private ToolSystemGroupsContainerViewModel m_ToolSystemGroupsContainerViewModel;
        private int m_ToolSystemId;
        private EnumToolSystemType m_Type;
        #endregion
    }
}
