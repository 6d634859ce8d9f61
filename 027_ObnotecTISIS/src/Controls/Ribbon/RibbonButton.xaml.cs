/*
 * A WPF button for the ribbon that carries an image, a hover image and a label. Each value lives
 * in a backing field whose setter raises PropertyChanged, so bindings that listen through
 * INotifyPropertyChanged see changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace Obnotec.TISIS.Controls.Ribbon
{
    public partial class RibbonButton : Button, INotifyPropertyChanged
    {
        #region OwnProperties

        /// <summary>
        /// Registers the three properties with WPF; bindings to them default to two-way, with null
        /// images and an empty label as defaults.
        /// </summary>
        public static readonly DependencyProperty ImageSourceOverProperty = DependencyProperty.Register("ImageSourceOver", typeof(ImageSource), typeof(RibbonButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(RibbonButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(RibbonButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private ImageSource m_ImageSource;
        /// <summary>
        /// The setter writes the field, not the dependency property, so this getter is independent
        /// of ImageSourceProperty; for example Label starts as null here while LabelProperty
        /// defaults to an empty string.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return m_ImageSource; }
            set
            {
                m_ImageSource = value;
                OnPropertyChanged("ImageSource");
            }
        }

        private ImageSource m_ImageSourceOver;
        public ImageSource ImageSourceOver
        {
            get { return m_ImageSourceOver; }
            set
            {
                m_ImageSourceOver = value;
                OnPropertyChanged("ImageSourceOver");
            }
        }

        private string m_Label;
        public string Label
        {
            get { return m_Label; }
            set
            {
                m_Label = value;
                OnPropertyChanged("Label");
            }
        }

        #endregion

        public RibbonButton()
        {
            this.InitializeComponent();
        }

        #region Implementation INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copies the delegate first so a handler removed between the null test and the call
            // cannot cause a null reference.
            PropertyChangedEventHandler temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
