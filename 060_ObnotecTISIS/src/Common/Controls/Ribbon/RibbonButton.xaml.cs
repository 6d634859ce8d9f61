/*
 * Button whose icon, hover icon and label are dependency properties, so its XAML template can bind
 * them and a change re-renders it. ImageSize is a plain property reporting changes through
 * INotifyPropertyChanged. Bindings, styles and XAML attributes write through SetValue directly, so
 * setter-raised PropertyChanged fires only on code assignment.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Common.Controls.Ribbon
{
    public partial class RibbonButton : Button, INotifyPropertyChanged
    {
        public RibbonButton( )
        {
            InitializeComponent( );
        }

        public static readonly DependencyProperty ImageSourceOverProperty =
            DependencyProperty.Register( "ImageSourceOver", typeof( ImageSource ), typeof( RibbonButton ),
            new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender ) );

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register( "ImageSource", typeof( ImageSource ), typeof( RibbonButton ),
            new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender ) );

        /// <summary>
        /// Default is an empty string, so the label is blank rather than null before it is set.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register( "Label", typeof( string ), typeof( RibbonButton ),
            new FrameworkPropertyMetadata( "", FrameworkPropertyMetadataOptions.AffectsRender ) );

        /// <summary>
        /// Initial value is Consts.RIBBON_ICON_SIZE cast to int; as a plain property it cannot be a
        /// binding target.
        /// </summary>
        private int m_sImageSize = (int)Consts.RIBBON_ICON_SIZE;
        public int ImageSize
        {
            get { return m_sImageSize; }
            set { m_sImageSize = value; OnPropertyChanged( "ImageSize" ); }
        }

        private ImageSource m_imgMenuIcon = null;
        public ImageSource ImageSource
        {
            // Reads the dependency property rather than m_imgMenuIcon, so callers see values set
            // by bindings or styles.
            get { return (ImageSource)GetValue( ImageSourceProperty ); }
            set { m_imgMenuIcon = value; SetValue( ImageSourceProperty, value ); OnPropertyChanged( "ImageSource" ); }
        }

        private ImageSource m_imgMenuIconOver = null;
        public ImageSource ImageSourceOver
        {
            get { return (ImageSource)GetValue( ImageSourceOverProperty ); }
            set { m_imgMenuIconOver = value; SetValue( ImageSourceOverProperty, value ); OnPropertyChanged( "ImageSourceOver" ); }
        }

        private string m_sLabel;
        public string Label
        {
            get { return (string)GetValue( LabelProperty ); }
            set { m_sLabel = value; SetValue( LabelProperty, value ); OnPropertyChanged( "Label" ); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged( [CallerMemberName] string _PropertyName = null )
        {
            // Copying the delegate first means a handler detached between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;

            if( handler != null )
                handler( this, new PropertyChangedEventArgs( _PropertyName ) );
        }
    }
}
