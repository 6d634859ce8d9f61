using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.License;

namespace Obnotec.TISIS.Controls.License
{
    /// <summary>
    /// Interaction logic for LicenseCheckDialog.xaml
    /// </summary>
    public partial class LicenseCheckDialog : TISISWindow, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Gets or sets the evaluation day left.
        /// </summary>
        public long EvaluationDayLeft
        {
            get { return evaluationDayLeft; }
            // Any non-zero value, including a negative one, passes true to Set_PTN_VISIBLE_STATE.
            // Only exactly zero passes false.
            set
            {
                evaluationDayLeft = value;
                if (evaluationDayLeft != 0)
                    this.Set_PTN_VISIBLE_STATE(true);
                else
                    this.Set_PTN_VISIBLE_STATE(false);

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the evaluation is enabled.
        /// </summary>
        public bool EvaluationEnabled
        {
            get { return evaluationEnabled; }
            set
            {
                evaluationEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the product key.
        /// </summary>
        public string ProductKey
        {
            get { return productKey; }
            set
            {
                productKey = value;
                OnPropertyChanged();
            }
        }
        
        public MainViewModel MainViewModel
        {
            get
            {
                return mainViewModel;
            }
            set
            {
                mainViewModel = value;
                OnPropertyChanged();
            }
        }

        #endregion
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseCheckDialog"/> class.
        /// </summary>
        public LicenseCheckDialog()
        {
            InitializeComponent();
            DataContext = this;
            // Starts null, so the connectivity checks in the button handlers are skipped until
            // this box is assigned and visible.
            InternetConnectionMessageBox = null;
            // Fills the key box with the stored serial number when the window opens.
            this.ProductKey = MainViewModel.SerialNumber;
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the Click event of the ButtonRegister control.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonRegister_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Connectivity is checked only while InternetConnectionMessageBox is shown. Otherwise
            // registration goes straight to the licence change.
            if (InternetConnectionMessageBox != null && InternetConnectionMessageBox.IsVisible == true)
            {
                if (LicenseHelpers.CheckInternetConnection() == false)
                {
                    MessageBox.Show("شبكة الانترنت غير متوفرة", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // An empty or null key does nothing, with no message, so the dialog stays open.
            if (string.IsNullOrEmpty(productKey)) return;
            var licenseCheckResult = LicenseHelpers.ChangeLicense(productKey);
            switch (licenseCheckResult)
            {
                // Only Ok sets DialogResult to true. Other results leave the dialog open, and its
                // result is unset until it closes some other way.
                case EnumLicenseCheckResult.Ok:
                    var messageBoxResult = MessageBox.Show("تم تغيير الترخيص بنجاح", "", MessageBoxButton.OK, MessageBoxImage.Information);
                    this.DialogResult = true;
                    Close();
                    break;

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

        /// <summary>
        /// Handles the Click event of the button ButtonExit.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonExit_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // DialogResult is set before Close, so whatever awaited ShowDialog gets true before
            // the process ends with exit code -1.
            DialogResult = true;
            Close();
            // Ends the whole process, not just this window, so the caller never continues past
            // ShowDialog.
            Environment.Exit(-1);
        }

        /// <summary>
        /// Handles the Click event of the button ButtonEvaluate.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonEvaluate_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The same connectivity gate as Register, active only while
            // InternetConnectionMessageBox is visible.
            if (InternetConnectionMessageBox != null && InternetConnectionMessageBox.IsVisible == true)
            {
                if (LicenseHelpers.CheckInternetConnection() == false)
                {
                    MessageBox.Show("شبكة الانترنت غير متوفرة", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // Clears the stored licence error before closing with true, so the caller proceeds in
            // evaluation mode.
            LicenseHelpers.ClearLastLicenseError();
            this.DialogResult = true;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the button ButtonTisisLightActivation.
        /// </summary>
        /// <param name="_Sender">The _ sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void ButtonTisisLightActivation_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (InternetConnectionMessageBox != null && InternetConnectionMessageBox.IsVisible == true)
            {
                if (LicenseHelpers.CheckInternetConnection() == false)
                {
                    MessageBox.Show("شبكة الانترنت غير متوفرة", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // This check runs whether or not the message box is visible. On failure it returns
            // silently, without the warning shown above.
            if (LicenseHelpers.CheckInternetConnection() == false)
            {
                return;
            }

            var messageBoxResult = MessageBox.Show("تفعيل نظام تيسير مجانا \n هل أنت متأكد من إنشاء رقم تسلسلي تجريبي من نظام تيسير؟", "تأكيد العملية", MessageBoxButton.YesNo);
            // The serial is generated and the dialog closed only on an explicit Yes. No leaves the
            // dialog open.
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                // DialogResult is set to true after generation, whatever the generation call
                // produced.
                LicenseHelpers.GenerateTisisLightActivationSerial();
                this.DialogResult = true;
                Close();
            }
        }

        #endregion
        #region Fields

        private bool evaluationEnabled;
        private long evaluationDayLeft;
        private string productKey;
        private MainViewModel mainViewModel;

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
