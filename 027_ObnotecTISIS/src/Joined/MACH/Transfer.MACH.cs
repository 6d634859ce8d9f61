using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.Transfer
{
    /// <summary>
    /// The names the transfer steps give the window's document and closing.
    /// </summary>
    public partial class TransferProgramWindow
    {
        /// <summary>The document to transfer (the window's <see cref="Document"/>).</summary>
        public DocumentBase DocumentTransfer
        {
            get { return Document; }
        }

        public void CloseWindow()
        {
            Close();
        }
    }

    /// <summary>The drive root the window fills under the name Path.</summary>
    public partial class RemovableDrive
    {
        public string Path
        {
            get { return RootPath; }
            set { RootPath = value; }
        }
    }
}

namespace Obnotec.TISIS.Controls.AddMachine
{
    /// <summary>The name the plant menu bar gives the machine the dialog connected.</summary>
    public partial class AddMachineDialog
    {
        public Obnotec.TISIS.Monitoring.TRIMachine Machine
        {
            get { return SelectedMachine; }
        }
    }
}

namespace Obnotec.TISIS.Controls.Transfer
{
    using System.Windows.Controls;

    /// <summary>
    /// The transfer type choice: each Initialize… builds the step of one transfer kind for the
    /// window, each Handle… shows it as the window's step; HandleClose closes the window.
    /// </summary>
    internal static class TransferProgramHelpers
    {
        public static UserControl InitializeMinimalMemoryCardInfos(TransferProgramWindow _Window)
        {
            return new TransferOnRemovableDriveStep(_Window);
        }

        public static UserControl InitializeMinimalSolroTroInfos(TransferProgramWindow _Window)
        {
            return new TransferOnTRIStep(_Window);
        }

        public static UserControl InitializeMinimalFileInfos(TransferProgramWindow _Window)
        {
            return new TransferOnFileStep(_Window);
        }

        public static void HandleMemoryCard(TransferProgramWindow _Window, UserControl _Step)
        {
            _Window.SelectedStep = _Step;
        }

        public static void HandleSolroTro(TransferProgramWindow _Window, UserControl _Step)
        {
            _Window.SelectedStep = _Step;
        }

        public static void HandleFile(TransferProgramWindow _Window, UserControl _Step)
        {
            _Window.SelectedStep = _Step;
        }

        public static void HandleClose(TransferProgramWindow _Window)
        {
            _Window.Close();
        }
    }
}

namespace Obnotec.TISIS.Controls.Transfer
{
    using System.Windows.Data;
    using Obnotec.TISIS.Monitoring;

    /// <summary>The machines the transfer step lists: the connected ones.</summary>
    public partial class TransferOnTRIStep
    {
        private void FilterMachine(object _Sender, FilterEventArgs _E)
        {
            TRIMachine _Machine = _E.Item as TRIMachine;
            _E.Accepted = _Machine != null && _Machine.IsConnected;
        }
    }
}
