using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.License;

namespace Obnotec.TISIS.Controls.License
{
    /// <summary>
    /// Interaction logic for LicenseChangeDialog.xaml
    /// </summary>
    public partial class LicenseChangeDialog : TISISWindow, INotifyPropertyChanged
    {
        private string productKey;

        /// <summary>
        /// Gets the product key.
        /// </summary>
        public string ProductKey
        {
            get { return productKey; }
            // The PropertyChanged raise keeps the bound TextBox in step when the key is set from
            // code.
            set
            {
                productKey = value;
                OnPropertyChanged();
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseChangeDialog"/> class.
        /// </summary>
        public LicenseChangeDialog()
        {
            InitializeComponent();
            // The TextBox binds to this window's own ProductKey, so the window serves as its own
            // data context.
            DataContext = this;
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the Click event of the ButtonClose control.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Close();
        }

        /// <summary>
        /// Handles the Click event of the ButtonChange control.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonChange_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The key is passed as typed. This dialog does not check for null or empty text before
            // the call.
            var licenseCheckResult        = LicenseHelpers.ChangeLicense(productKey);

            switch (licenseCheckResult)
            {
                // Only the Ok result closes the dialog. Every other result leaves it open so the
                // user can correct the key.
                case EnumLicenseCheckResult.Ok:
                    var messageBoxResult = MessageBox.Show("تم تغيير الترخيص بنجاح", "", MessageBoxButton.OK, MessageBoxImage.Information);
                    Close();

                    // Runs after Close, so any handler that reacts to closing still sees the last
                    // licence error.
                    LicenseHelpers.ClearLastLicenseError ();
                    break;

                // Trial, expired and any unlisted result each show a message and keep the entered
                // key in the box.
                case EnumLicenseCheckResult.Trial:
                    messageBoxResult = MessageBox.Show("هذا الترخيص هو ترخيص تجريبي يبدأ من أول استخدام لمدة أسبوع", "", MessageBoxButton.OK, MessageBoxImage.Information);
                    break;

                case EnumLicenseCheckResult.SerialNumberExpired:
                    messageBoxResult = MessageBox.Show("الرقم التسلسلي المدخل قديم جدا \n يرجى التواصل مع الشركة المنتجة للحصول على رقم جديد", "", MessageBoxButton.OK, MessageBoxImage.Information);
                    break;

                default:
                    messageBoxResult = MessageBox.Show("الرقم التسلسلي المدخل غير صحيح", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    break;
            }
        }

        #endregion

        #region INotifyPropertyChanged Interface

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
