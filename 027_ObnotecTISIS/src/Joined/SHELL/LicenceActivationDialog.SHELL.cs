// The activation dialog as its steps call it (next/previous step, activation method, on-line
// activation, phone activation, registration e-mail, activation) and the licence it works on
// (ObnotecLicenseManager: LicenseManager's licence file, installation ID and activation). The texts of
// the dialog (GaldaTroesources.StringN) are hidden resources: their reader throws.
using System;
using Obnotec.TISIS.License;

namespace Obnotec.TISIS.Controls.License
{
    public partial class LicenceActivationDialog
    {
        private string m_ActivationFile;

        /// <summary>The product key of the licence being activated.</summary>
        public string LicenceKey
        {
            get { return LicenseManager.ProductKey; }
        }

        /// <summary>The product the licence is for.</summary>
        public string ProductName
        {
            get { return "TISIS"; }
        }

        /// <summary>The installation ID of this machine for the entered name and company.</summary>
        public string MachineId
        {
            get { return this.InstallationID; }
        }

        /// <summary>The activation the licence server answered: it carries the confirmation ID that
        /// ActivateTISIS then checks.</summary>
        public string ActivationFile
        {
            get { return this.m_ActivationFile; }
            set
            {
                this.m_ActivationFile = value;
                this.ConfirmationID = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>From the name and company step to the choice of the activation method.</summary>
        public void NextStep()
        {
            this.ShowActivationMethodSelectionStep();
        }

        /// <summary>Back to the name and company step.</summary>
        public void ShowPreviousStep()
        {
            this.ShowNameAndCompanyStep();
        }

        public void ShowActivationMethod()
        {
            this.ShowActivationMethodSelectionStep();
        }

        public void StartOnLineActivation()
        {
            this.ShowOnLineActivationStep();
        }

        /// <summary>The activation by a confirmation ID obtained by phone (or e-mail) and typed in.</summary>
        public void ShowPhoneActivation()
        {
            this.ShowActivationStep();
        }

        public void SendTISISRegistrationEMail()
        {
            this.SendInformationByEmail();
        }

        public void ActivateTISIS()
        {
            this.ActivateLicense();
        }

        public void ShowOnLineActivationError(string _ErrorMessage, string _DetailedErrorMessage)
        {
            this.ShowOnLineActivationErrorStep(_ErrorMessage, _DetailedErrorMessage);
        }
    }

    /// <summary>The licence the activation dialog works on (LicenseManager).</summary>
    public class ObnotecLicenseManager
    {
        private static readonly ObnotecLicenseManager s_Instance = new ObnotecLicenseManager();
        private readonly LicenseAccounting m_LicenseAccounting = new LicenseAccounting();

        public static ObnotecLicenseManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The name and company the licence is activated for.</summary>
        public LicenseAccounting LicenseAccounting
        {
            get { return m_LicenseAccounting; }
        }

        public string GetInstallationID(string _ActivationName, string _ActivationCompany)
        {
            return LicenseManager.GetInstallationID(_ActivationName, _ActivationCompany);
        }

        public EnumActivationResult ActivateTisis(string _ActivationName, string _ActivationCompany, string _ConfirmationID)
        {
            return LicenseManager.Activate(_ActivationName, _ActivationCompany, _ConfirmationID);
        }
    }

    /// <summary>Name and company of the licence file.</summary>
    public class LicenseAccounting
    {
        public string Name
        {
            get { return LicenseManager.ActivationName; }
        }

        public string Company
        {
            get { return LicenseManager.ActivationCompany; }
        }
    }

    /// <summary>Stand-in for the dialog's hidden texts.</summary>
    internal static class GaldaTroesources
    {
        public static string String1 => throw new NotSupportedException("Hidden resource text.");
        public static string String2 => throw new NotSupportedException("Hidden resource text.");
        public static string String3 => throw new NotSupportedException("Hidden resource text.");
        public static string String4 => throw new NotSupportedException("Hidden resource text.");
        public static string String5 => throw new NotSupportedException("Hidden resource text.");
        public static string String6 => throw new NotSupportedException("Hidden resource text.");
        public static string String7 => throw new NotSupportedException("Hidden resource text.");
        public static string String8 => throw new NotSupportedException("Hidden resource text.");
    }
}

namespace Obnotec.TISIS.Controls.License
{
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Input;

    /// <summary>The application's commands the dialogs reach (Linker.Instance.Commands).</summary>
    public class Linker
    {
        private static readonly Linker s_Instance = new Linker();
        private readonly LinkerCommands m_Commands = new LinkerCommands();

        public static Linker Instance
        {
            get { return s_Instance; }
        }

        public LinkerCommands Commands
        {
            get { return m_Commands; }
        }
    }

    public class LinkerCommands
    {
        private readonly ICommand m_EMailCommand = new EMailCommand();

        /// <summary>Opens a new mail in the user's mail program (parameter: field name / value pairs).</summary>
        public ICommand EMailCommand
        {
            get { return m_EMailCommand; }
        }
    }

    /// <summary>
    /// Opens a mailto: link. The parameter alternates field names and values: the first value is the
    /// recipient, each further pair a field of the mail (subject, body ...).
    /// </summary>
    public class EMailCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object _Parameter)
        {
            return _Parameter is string[] fields && fields.Length >= 2;
        }

        public void Execute(object _Parameter)
        {
            string[] fields = (string[])_Parameter;
            string link = "mailto:" + fields[1];
            var query = Enumerable.Range(1, (fields.Length - 2) / 2)
                .Select(i => Uri.EscapeDataString(fields[2 * i]) + "=" + Uri.EscapeDataString(fields[2 * i + 1]));
            string queryText = string.Join("&", query);
            if (queryText.Length > 0)
            {
                link += "?" + queryText;
            }
            Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
        }
    }
}
