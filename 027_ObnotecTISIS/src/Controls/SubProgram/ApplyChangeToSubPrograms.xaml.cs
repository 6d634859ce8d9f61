/*
 * Shows a dialog that lists subprograms so the user can tick some of them and then confirm or
 * cancel. Each subprogram is wrapped in a SubProgramCheck that starts unchecked. The constructor
 * fills SubProgramsCheck, which raises PropertyChanged when the collection is replaced. The two
 * buttons end the dialog with DialogResult true or false, after which the caller can read the
 * ticks from SubProgramsCheck.
 */
namespace Obnotec.TISIS.Controls.SubProgram
{
	using Common;
	using Common.Controls;
	using SubProgramManagement;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Windows;
	using SourcesManagement;

	/// <summary>
	/// Логика взаимодействия для ApplyChangeToSubPrograms.xaml
	/// </summary>
	public partial class ApplyChangeToSubPrograms : TISISWindow, INotifyPropertyChanged
	{
		private ObservableCollection<SubProgramCheck> _SubProgramsCheck;

		//--- CONSTRUCTORS ---------------------------------------------------------------------
		public ApplyChangeToSubPrograms(ObservableCollection<SubProgram> _SubPrograms)
		{
			// The collection is created before InitializeComponent so that bindings set up there
			// find a collection rather than null; items added afterwards reach the UI through the
			// collection's own change events.
			this.SubProgramsCheck = new ObservableCollection<SubProgramCheck>();

		    this.InitializeComponent();	
			// Adds one wrapper per subprogram, in input order; an empty input leaves the list
			// empty.
			foreach (SubProgram SubProgram in _SubPrograms)
			{
			    ObservableCollection<SubProgramCheck> lstCollectionView = this.SubProgramsCheck;
                SubProgramCheck subProgram = new SubProgramCheck { IsChecked = false, SubProgram = SubProgram };
                lstCollectionView.Add(subProgram);
			}
		}
        //--- PROPERTIES -----------------------------------------------------------------------
        public ObservableCollection<SubProgramCheck> SubProgramsCheck
        {
            get { return _SubProgramsCheck; }
            set
            {
                _SubProgramsCheck = value;
                this.OnPropertyChanged(nameof(this.SubProgramsCheck));
            }
        }

        //--- INotifyPropertyChanged ---------------------------------------------------
        /// <summary>
        /// Событие, вызываемое при изменении свойства
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Метод, вызывающий событие PropertyChanged
        /// </summary>
        /// <param name="_PropertyName">Имя измененного свойства</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler lEvent = this.PropertyChanged;
            if (lEvent == null)
                return;
            lEvent(this, new PropertyChangedEventArgs(_PropertyName));
        }

	    //--- METHODS --------------------------------------------------------------------------
	    private void ButtonCancel_OnClick( object _Sender, RoutedEventArgs _E )
	    {
	        this.DialogResult = false;
	        this.Close();
	    }

	    /// <summary>
	    /// Confirming does not require any item to be ticked, so a selection with zero ticks still
	    /// gives true.
	    /// </summary>
	    private void ButtonApply_OnClick( object _Sender, RoutedEventArgs _E )
	    {
	        this.DialogResult = true;
	        this.Close();
	    }
	}
}
