/*
 * Code-behind for the assistant's image panel, which binds to itself. When a new
 * `CurrentAssistantParameter` is set, its `ImageName` is resolved through `ProjectPicturesManager`
 * into `CurrentParameterImage`. `CollapsingAvailable` chooses between the normal and extended
 * image sizes. `IsImageCollapsed` is changed by that callback and by the hide button. The plain
 * properties raise `PropertyChanged` so the XAML bindings update, while the two dependency
 * properties take values from the host.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Properties;
using Obnotec.TISIS.ISOAssistant;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    /// <summary>
    /// Interaction logic for AssistantImageControl.xaml
    /// </summary>
    public partial class AssistantImageControl : INotifyPropertyChanged
    {
        #region Construction and destruction

        /// <summary>
        /// The fields are set before `InitializeComponent` so the first binding pass reads the
        /// normal size and the expanded state. Setting `DataContext` to the control itself makes
        /// XAML bindings resolve against these properties. Because of that, a host cannot give this
        /// control its own data context.
        /// </summary>
        public AssistantImageControl()
        {
            imageWidth = AssistantImageWidthNormalMode;
            imageHeight = AssistantImageHeightNormalMode;
            isImageCollapsed = false;

            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// The metadata default of `CollapsingAvailable` is true, and WPF does not run a change
        /// callback for a default value. The constructor's normal-size initialisation is what
        /// matches that default.
        /// </summary>
        static AssistantImageControl()
        {
            CollapsingAvailableProperty = DependencyProperty.Register(
                nameof(CollapsingAvailable),
                typeof(bool),
                typeof(AssistantImageControl),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.None,
                    (s, e) => CollapsingAvailablePropertyChangedCallback(s, e)));

            CurrentAssistantParameterProperty = DependencyProperty.Register(
                nameof(CurrentAssistantParameter),
                typeof(AssistantParameter),
                typeof(AssistantImageControl),
                new FrameworkPropertyMetadata(default(AssistantParameter), FrameworkPropertyMetadataOptions.None,
                    (s, e) => CurrentParameterPropertyChangedCallback(s, e)));
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// Maps the flag to a size pair. True gives the normal width and height, false gives the
        /// extended ones, so a control that cannot collapse shows a larger image. The callback
        /// re-reads the property instead of using the event args, and it quietly ignores any sender
        /// that is not an `AssistantImageControl`.
        /// </summary>
        private static void CollapsingAvailablePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (!(_DependencyObject is AssistantImageControl Control))
                return;

            if (Control.CollapsingAvailable)
            {
                Control.ImageWidth = AssistantImageWidthNormalMode;
                Control.ImageHeight = AssistantImageHeightNormalMode;
            }
            else
            {
                Control.ImageWidth = AssistantImageWidthExtendedMode;
                Control.ImageHeight = AssistantImageHeightExtendedMode;
            }
        }

        /// <summary>
        /// Setting the parameter to null changes nothing, so the previous image stays. A parameter
        /// with a usable image name loads its picture. An empty or unknown name clears the image.
        /// </summary>
        private static void CurrentParameterPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (!(_DependencyObject is AssistantImageControl Control))
                return;

            if (Control.CurrentAssistantParameter != null)
            {
                if (!ProjectPicturesManager.IsNameEmptyOrUnkown(Control.CurrentAssistantParameter.ImageName))
                {
                    Control.CurrentParameterImage = ProjectPicturesManager.GetPicture(Control.CurrentAssistantParameter.ImageName);
                    // An old value of null means this is the first parameter assigned. Only then
                    // is the image put in the collapsed state. Later changes of parameter keep
                    // whatever state the user chose.
                    if (_DependencyPropertyChangedEventArgs.OldValue == null)
                        Control.IsImageCollapsed = true;
                }
                else
                {
                    Control.CurrentParameterImage = null;
                }
            }
        }

        #endregion

        #region Public add-on properties

        /// <summary>
        /// Definition of the <see cref="CollapsingAvailable"/> DependencyProperty.
        /// True if the assistant image can be collapsed/expanded; False otherwise.
        /// </summary>
        public static readonly DependencyProperty CollapsingAvailableProperty;

        /// <summary>
        /// Definition of the <see cref="CurrentAssistantParameter"/> DependencyProperty.
        /// Gets a reference to the current assistant parameter.
        /// </summary>
        public static readonly DependencyProperty CurrentAssistantParameterProperty;

        #endregion

        #region Public properties
        public bool CollapsingAvailable
        {
            get => (bool)GetValue(CollapsingAvailableProperty);
            set => SetValue(CollapsingAvailableProperty, value);
        }

        public AssistantParameter CurrentAssistantParameter
        {
            get => (AssistantParameter)GetValue(CurrentAssistantParameterProperty);
            set => SetValue(CurrentAssistantParameterProperty, value);
        }

        /// <summary>
        /// The remaining properties are plain fields with notification. Each setter raises
        /// `PropertyChanged` on every assignment, even when the value is the same, because
        /// `CallerMemberName` supplies the property name.
        /// </summary>
        public ImageSource CurrentParameterImage
        {
            get => currentParameterImage;
            set
            {
                currentParameterImage = value;
                OnPropertyChanged();
            }
        }

        public bool IsImageCollapsed
        {
            get => isImageCollapsed;
            set
            {
                isImageCollapsed = value;
                OnPropertyChanged();
            }
        }

        public int ImageWidth
        {
            get => imageWidth;
            set
            {
                imageWidth = value;
                OnPropertyChanged();
            }
        }

        public int ImageHeight
        {
            get => imageHeight;
            set
            {
                imageHeight = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region Unchanged Events
        /// <summary>
        /// Toggles the collapsed state. For example, false becomes true, and the notification
        /// updates the bound XAML.
        /// </summary>
        private void HideImageButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            IsImageCollapsed = IsImageCollapsed == false;
        }

        #endregion

        private ImageSource currentParameterImage;
        private bool isImageCollapsed;
        private int imageWidth;
        private int imageHeight;


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
