/*
 * Runs a multi-step licence activation window. It binds to itself and swaps the user control held
 * in SelectedStep as the user moves from name and company entry, to choosing a method, to manual
 * or online activation or an error view, raising PropertyChanged for each bound value. Name and
 * company come from the license manager's accounting data and are used to obtain an installation
 * ID, which can be sent through the shared e-mail command. A confirmation ID is then submitted to
 * the license manager, and that attempt closes the window with a dialog result.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.License.Activation;
using Obnotec.TISIS.License;

namespace Obnotec.TISIS.Controls.License
{
    /// <summary>
    /// Logique d'interaction pour LicenceActivationDialog.xaml
    /// </summary>
    public partial class LicenceActivationDialog : TISISWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Step control currently shown. Each Show...Step method assigns a new instance, so a step
        /// keeps no state between visits.
        /// </summary>
        private UserControl m_SelectedStep;
        private string m_ActivationName;
        private string m_ActivationCompany;
        private string m_InstallationID;
        private string m_ConfirmationID;

        /// <summary>
        /// Recipient and subject for the activation request mail. SendInformationByEmail passes
        /// them to the e-mail command alongside resource strings.
        /// </summary>
        private static readonly string MAIL_DEST = @"licensing@vendor-licensing.example";
        private static readonly string MAIL_SUBJECT = @"TISIS License activation proposal";
        /// <summary>
        /// Composite format template that SendInformationByEmail fills with the activation name,
        /// company and installation ID.
        /// </summary>
        private static readonly string MAIL_CONTENT = @"Please contact your TISIS local support.{0}Beware  this is not an order and does not imply purchasing of any sort.{0}The License Strings :{0}{0}Name : {1}{0}Company : {2}{0}Installation ID : {3}{0}";

        public LicenceActivationDialog(bool _SkipNameCompanyStep = false)
            : base()
        {
            // DataContext is this window, so the XAML bindings resolve against the properties
            // declared here.
            this.InitializeComponent();
            this.DataContext = this;

            // The name and company step is set first. When skipping is requested, it is replaced
            // only if both fields pass validation; otherwise a warning appears and this step stays
            // visible.
            this.ShowNameAndCompanyStep();
            this.ActivationName = ObnotecLicenseManager.Instance.LicenseAccounting.Name;
            this.ActivationCompany = ObnotecLicenseManager.Instance.LicenseAccounting.Company;

            if (_SkipNameCompanyStep)
            {
                this.ShowActivationMethodSelectionStep();
            }
        }

        #region properties
        public UserControl SelectedStep
        {
            get
            {
                return this.m_SelectedStep;
            }
            set
            {
                this.m_SelectedStep = value;
                this.OnPropertyChanged();
            }
        }

        public string ActivationName
        {
            get
            {
                return this.m_ActivationName;
            }
            set
            {
                // Trimming makes whitespace-only input empty, so it fails the inputIsFiled check.
                // A null value makes Trim throw NullReferenceException.
                this.m_ActivationName = value.Trim();
                // Changing the name, the company or the installation ID empties the confirmation
                // ID, so a confirmation entered for earlier values is discarded.
                this.ConfirmationID = "";
                this.OnPropertyChanged();
            }
        }

        public string ActivationCompany
        {
            get
            {
                return this.m_ActivationCompany;
            }
            set
            {
                this.m_ActivationCompany = value.Trim();
                this.ConfirmationID = "";
                this.OnPropertyChanged();
            }
        }

        public string InstallationID
        {
            get
            {
                return this.m_InstallationID;
            }
            set
            {
                this.m_InstallationID = value;
                this.ConfirmationID = "";
                this.OnPropertyChanged();
            }
        }
        public string ConfirmationID
        {
            get
            {
                return this.m_ConfirmationID;
            }
            set
            {
                this.m_ConfirmationID = value;
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region Steps
        public void ShowActivationMethodSelectionStep()
        {
            if (this.inputIsFiled(this.ActivationName) && this.inputIsFiled(this.ActivationCompany))
            {
                this.SelectedStep = new StepActivationMethod();
                // The installation ID is derived from the trimmed name and company. Assigning it
                // also empties ConfirmationID through the setter.
                this.InstallationID = ObnotecLicenseManager.Instance.GetInstallationID(this.ActivationName, this.ActivationCompany);
            }
            else
            {
                MessageBox.Show(GaldaTroesources.String1, "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Returns true for any non-empty string. Because the setters trim, an input of "  " counts
        /// as not filled.
        /// </summary>
        private bool inputIsFiled(string _Input)
        {
            return !string.IsNullOrEmpty(_Input);
        }

        /// <summary>
        /// Applies the same name and company check inline, but its warning has no title or icon.
        /// </summary>
        public void ShowActivationStep()
        {
            //  Go
            if (!string.IsNullOrEmpty(this.ActivationName) && !string.IsNullOrEmpty(this.ActivationCompany))
            {
                this.SelectedStep = new StepActivateTISIS();
            }
            else
            {
                MessageBox.Show(GaldaTroesources.String1);
            }
        }

        public void ShowOnLineActivationStep()
        {
            //  Go
            if (!string.IsNullOrEmpty(this.ActivationName) && !string.IsNullOrEmpty(this.ActivationCompany))
            {
                this.SelectedStep = new StepOnLineActivation();
            }
            else
            {
                MessageBox.Show(GaldaTroesources.String1);
            }
        }

        public void ShowNameAndCompanyStep()
        {
            // Step 1
            this.SelectedStep = new StepNameAndCompany();
        }

        /// <summary>
        /// Both messages are copied onto a fresh error step before it becomes the selected step.
        /// </summary>
        public void ShowOnLineActivationErrorStep(string _ErrorMessage, string _DetailedErrorMessage)
        {
            StepOnLineActivationError errorStep = new StepOnLineActivationError();
            errorStep.ErrorMessage = _ErrorMessage;
            errorStep.DetailedErrorMessage = _DetailedErrorMessage;

            this.SelectedStep = errorStep;
        }
        #endregion

        #region public events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion

        public void SendInformationByEmail()
        {
            string mailBody = string.Format(LicenceActivationDialog.MAIL_CONTENT, this.ActivationName, this.ActivationCompany, this.InstallationID);
            // The command receives a flat array in which resource strings alternate with the
            // recipient, the subject and the body. The confirmation box below is shown after
            // Execute returns.
            Linker.Instance.Commands.EMailCommand.Execute(new string[] { GaldaTroesources.String2, LicenceActivationDialog.MAIL_DEST, GaldaTroesources.String3, LicenceActivationDialog.MAIL_SUBJECT, GaldaTroesources.String4, mailBody });

            // Display a message box that sent the mail
            MessageBox.Show(this, GaldaTroesources.String5, "", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Only activateOK counts as success. activateErrorConfirmCodeIsChecked gets its own
        /// warning, and every other result shares String8's warning.
        /// </summary>
        public void ActivateLicense()
        {
            if (this.ConfirmationID != null)
            {
                EnumActivationResult activationResult = ObnotecLicenseManager.Instance.ActivateTisis(this.ActivationName, this.ActivationCompany, this.ConfirmationID);

                if (activationResult == EnumActivationResult.activateOK)
                {
                    MessageBox.Show(GaldaTroesources.String6, "", MessageBoxButton.OK, MessageBoxImage.Information);
                    // On success the window closes with DialogResult true and the method returns
                    // before the failure path below.
                    this.DialogResult = true;
                    this.Close();
                    return;
                }
                else if (activationResult == EnumActivationResult.activateErrorConfirmCodeIsChecked)
                {
                    MessageBox.Show(GaldaTroesources.String7, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show(GaldaTroesources.String8, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                MessageBox.Show(GaldaTroesources.String8, "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // Every failed outcome, including a null ConfirmationID, ends by closing the window
            // with DialogResult false after its warning.
            this.DialogResult = false;
            this.Close();
        }
    }
}
