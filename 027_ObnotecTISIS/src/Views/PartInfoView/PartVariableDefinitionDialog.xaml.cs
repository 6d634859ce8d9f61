/*
 * Provides WPF binding helpers and a menu bar control for the part information views. One
 * converter shows an editor only when the bound value is a PTODocument. PartInfoMenuBar holds a
 * MainViewModel and a document in dependency properties and is its own DataContext, so its XAML
 * binds straight to them. PartInfoPage pairs a name with UI content and raises change
 * notifications. A multi-value converter enables the program name only when an external flag is
 * set and an access value is non-zero.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using MahApps.Metro;
using System.Windows.Controls.Primitives;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.PartInfoView
{
    /// <summary>
    /// Converteur sur la visibilité des differents éditeurs
    /// </summary>
    public class PartInfoProgramEditionVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Any other value, including null, gives Hidden. Hidden keeps the element's layout space,
        /// unlike Collapsed.
        /// </summary>
        public object Convert(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            if (_Value is PTODocument)
                return Visibility.Visible;

            return Visibility.Hidden;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // There is no reverse mapping, so any binding that uses this converter must be
            // one-way.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Interaction logic for PartInfoMenuBar.xaml
    /// </summary>
    public partial class PartInfoMenuBar : UserControl
    {
        /// <summary>
        /// The default is null. BindsTwoWayByDefault makes a binding on this property write changes
        /// back to its source without Mode being set.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
    DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(PartInfoMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("Document", typeof(ProgramDocumentBase), typeof(PartInfoMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public PartInfoMenuBar()
        {
            InitializeComponent();
            // Setting DataContext to the control itself replaces the inherited one, so bindings
            // inside the control resolve against MainViewModel and Document.
            DataContext = this;
        }
    }

    public class PartInfoPage : System.ComponentModel.INotifyPropertyChanged
    {
        private string m_Name;
        private System.Windows.UIElement m_Content;
  
        public PartInfoPage()
        {
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
                OnPropertyChanged("Name");
            }
        }

        public System.Windows.UIElement Content
        {
            get
            {
                return m_Content;
            }

            set
            {
                m_Content = value;
                OnPropertyChanged("Content");
            }
        }



        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The setters pass the property name explicitly. The null check skips raising the event
        /// when there are no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
            }
        }
    }

    public class PartInfoProgramNameEnabledConverter : IMultiValueConverter
    {
        public PartInfoProgramNameEnabledConverter()
        {
        }

        /// <summary>
        /// values[0] must be a boxed bool and values[1] a boxed int, or the casts throw. For
        /// example, (true, 3) gives true, (true, 0) gives false and (false, 5) gives false. Any
        /// non-zero access value enables the name, negative ones included.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool isExtenral = (bool)values[0];
            int internalNameAccess = (int)values[1];

            if (isExtenral == false)
            {
                // locked
                return false;
            }
            
            if (internalNameAccess == 0) // not programmed
            {
                return false;
            }
            return true; //programmed
        }
        
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
