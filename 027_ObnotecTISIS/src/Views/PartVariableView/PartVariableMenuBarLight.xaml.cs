namespace Obnotec.TISIS.Views.PartVariableView
{
    using System.Windows;
    using System.Windows.Controls;
    using Document;
    using TISIS.Database;
    using TISIS.MachineBackend.Common;

    using MachinePartConstantControl = Controls.PartVariable.MachinePartConstant.MachinePartConstantControl;

    /// <summary>
    /// Interaction logic for PartVariableMenuBarLight.xaml
    /// </summary>
    public partial class PartVariableMenuBarLight : UserControl
    {

        /// <summary>
        /// The part variable main view property.
        /// </summary>
        public static readonly DependencyProperty PartVariableMainViewProperty = DependencyProperty.Register(
            "PartVariableMainView",
            typeof(PartVariableMainView),
            typeof(PartVariableMenuBarLight),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null, null));

        /// <summary>
        /// The document property.
        /// </summary>
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            "Document",
            typeof(ProgramDocumentBase),
            typeof(PartVariableMenuBarLight),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, null, null));

        /// <summary>
        /// Initializes a new instance of the <see cref="PartVariableMenuBarLight"/> class.
        /// </summary>
        public PartVariableMenuBarLight()
        {
            // Sets DataContext to the control itself after the XAML is loaded, so bindings in the
            // XAML resolve against PartVariableMainView and Document on this instance.
            this.InitializeComponent();
            this.DataContext = this;
        }

        /// <summary>Gets or sets the part variable main view.</summary>
        public PartVariableMainView PartVariableMainView
        {
            get
            {
                return (PartVariableMainView)GetValue(PartVariableMainViewProperty);
            }

            set
            {
                SetValue(PartVariableMainViewProperty, value);
            }
        }

        /// <summary>Gets or sets the document.</summary>
        public ProgramDocumentBase Document
        {
            get
            {
                return (ProgramDocumentBase)this.GetValue(DocumentProperty);
            }

            set
            {
                this.SetValue(DocumentProperty, value);
            }
        }

        /// <summary>
        /// Called when [button edit input dialog click].
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonEditInputDialog_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The dialog returned here is not inspected; nothing in this handler reacts to how it
            // was closed.
            var dialog = this.PartVariableMainView.OpenEditInputDialog();
        }

        /// <summary>
        /// Called when [button fill variable click].
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ButtonFillVariable_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Filling variables needs input data to be loaded; without it the user only gets an
            // information message and no dialog opens.
            if (this.PartVariableMainView.IsInputInitialized)
            {
                // The variables are filled into the part of the program shown by
                // PartVariableMainView.
                var dialog = this.PartVariableMainView.OpenFillVariableDialog(this.PartVariableMainView.Program.Part);
                // After the dialog, a part constant selected in the tree is refreshed so it shows
                // the filled values; any other kind of selection is left as it is.
                if (this.PartVariableMainView.treeView.SelectedItem?.Content is MachinePartConstantControl machinePartConstantControl)
                {
                    machinePartConstantControl.Refresh();
                }
            }
            else
            {
                // The button result is not used; the box only has an OK button.
                var result = MessageBox.Show(Demo.NoInputDataLoaded, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
    }
}
