/*
 * Toggle button carrying an icon, a hover icon and a label as dependency properties so its XAML
 * template can bind to them and a change re-renders the control. Each setter stores the value,
 * calls SetValue and raises PropertyChanged; bindings and XAML attributes call SetValue directly
 * and skip that notification.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Common.Controls.Ribbon
{
    public partial class RibbonToggleButton : ToggleButton, INotifyPropertyChanged
    {
        public RibbonToggleButton( )
        {
            InitializeComponent( );
        }

        public static readonly DependencyProperty ImageSourceOverProperty =
            DependencyProperty.Register( "ImageSourceOver", typeof( ImageSource ), typeof( RibbonToggleButton ),
            new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender ) );

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register( "ImageSource", typeof( ImageSource ), typeof( RibbonToggleButton ),
            new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender ) );

        /// <summary>
        /// Label defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register( "Label", typeof( string ), typeof( RibbonToggleButton ),
            new FrameworkPropertyMetadata( "", FrameworkPropertyMetadataOptions.AffectsRender ) );

        private ImageSource m_imgMenuIcon = null;
        public ImageSource ImageSource
        {
            // The getter reads the dependency property, not m_imgMenuIcon, so it returns the
            // effective value from bindings, styles or direct assignment.
            get { return ( ImageSource )GetValue( ImageSourceProperty ); }
            set { m_imgMenuIcon = value; SetValue( ImageSourceProperty, value ); OnPropertyChanged( "ImageSource" ); }
        }

        private ImageSource m_imgMenuIconOver = null;
        public ImageSource ImageSourceOver
        {
            get { return ( ImageSource )GetValue( ImageSourceOverProperty ); }
            set { m_imgMenuIconOver = value; SetValue( ImageSourceOverProperty, value ); OnPropertyChanged( "ImageSourceOver" ); }
        }

        private string m_sLabel;
        public string Label
        {
            get { return ( string )GetValue( LabelProperty ); }
            set { m_sLabel = value; SetValue( LabelProperty, value ); OnPropertyChanged( "Label" ); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName fills in the caller's name; the setters pass names
        /// explicitly, so each event carries the property name.
        /// </summary>
        protected virtual void OnPropertyChanged( [CallerMemberName] string _PropertyName = null )
        {
            // Local copy guards against the last handler unsubscribing between the check and the
            // call.
            PropertyChangedEventHandler handler = PropertyChanged;

            if( handler != null )
                handler( this, new PropertyChangedEventArgs( _PropertyName ) );
        }
    }
}
