/*
 * Code-behind for a user control that summarises a part file's general properties. Callers bind
 * File and FilePath as dependency properties, while the machine subtype list and the selected
 * subtype are plain properties that raise PropertyChanged so XAML bindings refresh. Category
 * starts as Program. Three validators check the length of a program comment, the length of a work
 * order id and a parts-to-produce count, each returning true when the input is accepted.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.MachineControl;
using Obnotec.DNCLib.MachineControl.Wrapper;
using Obnotec.DNCLib.Part.Data;
using TISIS.CAM;
using TISIS.Common;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Obnotec.TISIS.Controls.CollectionViews;
using TISIS.ISOAnalyzer.Data;
using TISIS.ISOAnalyzer.Events;
using Obnotec.DNCLib.ISOParser.Exceptions;
using Security = TISIS.Common.Security;

namespace Obnotec.TISIS.Views.HomeView
{
    /// <summary>
    /// Interaction logic for GeneralPropertiesResumePage.xaml
    /// </summary>
    public partial class GeneralPropertiesResumePage : UserControl, INotifyPropertyChanged
    {
        public GeneralPropertiesResumePage()
        {
            InitializeComponent();
        }

        
        /// <summary>
        /// Defaults to null; AffectsRender makes WPF re-render the control whenever a new part file
        /// is assigned.
        /// </summary>
        public static readonly DependencyProperty FileProperty = DependencyProperty.Register("File", typeof(PartFile), typeof(GeneralPropertiesResumePage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public PartFile File
        {
            get { return (PartFile)GetValue(FileProperty); }
            set { SetValue(FileProperty, value); }
        }

        /// <summary>
        /// Same setup as File: null by default, and a change triggers a re-render.
        /// </summary>
        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register("FilePath", typeof(string), typeof(GeneralPropertiesResumePage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public string FilePath
        {
            get { return (string)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        private ObservableCollection<EnumMachineSubtype> _machineSubTypes = null;
        public ObservableCollection<EnumMachineSubtype> MachineSubTypes
        {
            get { return _machineSubTypes; }
            // Raises PropertyChanged only when the whole collection is replaced; additions to the
            // existing collection are reported by the collection itself.
            set { _machineSubTypes = value; OnPropertyChanged(); }
        }

        private EnumMachineSubtype _selectedMachineSubType;
        public EnumMachineSubtype SelectedMachineSubType
        {
            get { return _selectedMachineSubType; }
            set { _selectedMachineSubType = value; OnPropertyChanged(); }
        }

        private EnumVariableCategory _category = EnumVariableCategory.Program;
        public EnumVariableCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The old and new values are taken but not passed on: listeners get only the property
        /// name.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName, object _OldValue, object _NewValue)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion //Events

        public bool ProgramCommentValidation(string _ProgramComment)
        {
            // Null counts as valid, and so does any comment under 50 characters; a 49-character
            // comment passes and a 50-character one fails.
            return (_ProgramComment == null || _ProgramComment.Length < 50) ? true : false;
        }

        public bool WorkOrderIdValidation(string _Id)
        {
            // The id must be strictly shorter than 50 characters.
            return _Id.Length < 50;
        }

        public bool WorkOrderPartsToProduceValidation(string _PartsToProduce)
        {
            int repeat;
            // Text that does not parse as an int fails, and so does a number outside 1–1000: "12"
            // and "1000" pass, while "0", "1001" and "abc" fail.
            if (int.TryParse(_PartsToProduce, out repeat))
                return (repeat >= 1 && repeat <= 1000);
            else
                return false;

        }

        #region INotifyPropertyChanged
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this with no
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion //INotifyPropertyChanged
    }
}
