/*
 * Lets the user choose a background file and forwards view operations to a FileViewerControl child
 * named "Viewer", which it finds in its own visual tree. The control is its own DataContext and
 * raises PropertyChanged when BackgroundPlacement changes, so XAML bindings can react to a new
 * choice. The viewer reference is cached after the first lookup. Reset sets a flag that makes the
 * next access search the tree again instead of reusing the cached reference. GenerateBackground
 * turns the viewer's rendered PNG and bitmap into an ImageBackground.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using ISOTracer.Controls.Background.Infos;
using ISOTracer.Controls.Background.Viewers;
using ISOTracer.Data;
using ISOTracer.Data.Background;

using MahApps.Metro.Controls;

#endregion // Using Directives

namespace ISOTracer.Controls.Background
{
    /// <summary>
    /// Interaction logic for BackgroundControl.xaml
    /// </summary>
    public partial class BackgroundControl : UserControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Cached result of the tree search in the Viewer property; it stays null until that search
        /// finds a match.
        /// </summary>
        private FileViewerControl   m_Viewer;
        private BackgroundPlacement m_BackgroundPlacement;
        /// <summary>
        /// Set by Reset and cleared by the Viewer getter once it has searched the tree again.
        /// </summary>
        private Boolean             m_Resetting;

        #endregion // Fields

        #region Constructor

        public BackgroundControl()
        {
            this.InitializeComponent();

            // Makes bindings in the XAML resolve against this control's own properties, such as
            // BackgroundPlacement.
            this.DataContext = this;
        }

        #endregion // Constructor

        #region Properties

        public BackgroundPlacement BackgroundPlacement
        {
            get { return this.m_BackgroundPlacement; }

            set
            {
                this.m_BackgroundPlacement = value;

                // CallerMemberName supplies "BackgroundPlacement". There is no equality check, so
                // assigning the same value, or null twice, still notifies.
                this.OnPropertyChanged();
            }
        }

        #endregion // Properties

        #region Methods

        public void Reset()
        {
            this.BackgroundPlacement = null;

            // The placement is cleared first. The flag then only affects the next Viewer access,
            // which searches the tree again.
            this.m_Resetting = true;
        }

        public void Recenter()
        {
            // If no viewer is found, this does nothing, and GetOrigin and GetAdditionalInfo return
            // null. Rotate and GenerateBackground have no such null check.
            this.Viewer?.Recenter();
        }

        public ImageBackground GenerateBackground()
        {
            // When GenerateImage reports failure, for example because the images folder cannot be
            // created or the write throws, no background is returned and a NullReferenceException
            // with this message is raised instead.
            if (this.Viewer.GenerateImage(out String _FilePath, out BitmapSource _Bitmap))
                return new ImageBackground()
                       {
                           LocalPath = _FilePath,
                           Name      = Path.GetFileName(_FilePath),
                           Image     = _Bitmap
                       };

            throw new NullReferenceException("Cannot generate Image");
        }

        public void Rotate()
        {
            this.Viewer.Rotate();
        }

        public Point? GetOrigin()
        {
            return this.Viewer?.GetOrigin();
        }

        public IAdditionalViewInfo GetAdditionalInfo()
        {
            return this.Viewer?.GetAdditionalInfo();
        }

        #endregion // Methods

        #region Viewers

        private FileViewerControl Viewer
        {
            get
            {
                // The search runs when nothing is cached or after Reset. Otherwise the cached
                // control is returned without walking the tree.
                if (this.m_Viewer == null || this.m_Resetting)
                {
                    this.m_Viewer = TreeHelper.FindChild<FileViewerControl>(this, "Viewer");

                    this.m_Resetting = false;
                }

                return this.m_Viewer;
            }
        }

        #endregion // Viewers

        #region Events

        private void AddBackgroundButtonOnClick(Object        _Sender,
                                                RoutedEventArgs _E)
        {
            // If browsing returns false, the placement becomes null, so bindings see the previous
            // choice cleared.
            Boolean _Result = ISOTracerManager.Instance.BrowseBackground(out EnumBackgroundType      _BackgroundType,
                                                                         out String                  _FilePath);

            
            this.BackgroundPlacement = _Result
                                         ? new BackgroundPlacement
                                           {
                                               BackgroundType  = _BackgroundType,
                                               FilePath = _FilePath
                                                                          }
                                         : null;
        }

        #endregion // Events

        #region INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion // INotifyPropertyChanged Interface
    }
}
