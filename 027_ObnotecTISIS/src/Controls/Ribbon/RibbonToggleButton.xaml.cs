/*
 * A WPF toggle button for the ribbon with an image, a hover image and a label, matching the plain
 * ribbon button but keeping the checked state of ToggleButton. The three values are held in fields
 * whose setters raise PropertyChanged for bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace Obnotec.TISIS.Controls.Ribbon
{
    /// <summary>
    /// Interaction logic for RibbonToggleButton.xaml
    /// </summary>
    public partial class RibbonToggleButton : System.Windows.Controls.Primitives.ToggleButton, INotifyPropertyChanged
    {
        #region OwnProperties

        /// <summary>
        /// Registered for RibbonToggleButton as owner; bindings default to two-way, images default
        /// to null and the label to an empty string.
        /// </summary>
        public static readonly DependencyProperty ImageSourceOverProperty = DependencyProperty.Register("ImageSourceOver", typeof(ImageSource), typeof(RibbonToggleButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(RibbonToggleButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(RibbonToggleButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private ImageSource m_ImageSource;
        /// <summary>
        /// The wrapper stores into m_ImageSource rather than calling SetValue, so a value given to
        /// ImageSourceProperty is not what this getter returns.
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
        /// <summary>
        /// The field starts as null, unlike the empty-string default of LabelProperty.
        /// </summary>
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

        public RibbonToggleButton()
        {
        	// Loads the companion XAML markup for this control.
        	this.InitializeComponent();
        }

        #region Implementation INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Reads the event into a local once so a handler removed after the null test cannot
            // make the call fail.
            PropertyChangedEventHandler temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
