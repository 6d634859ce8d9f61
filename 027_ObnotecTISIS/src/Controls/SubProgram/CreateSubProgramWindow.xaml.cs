/*
 * Collects a comment, a Path and a Number for a new subprogram, starting from an empty comment and
 * 1 for both numbers. Each property raises PropertyChanged so that bound controls stay in step. On
 * Create, Path must lie in 1..4; otherwise a warning taken from the resource dictionary is shown
 * and the window stays open. When the check passes, FilterComment normalizes the comment, the
 * result is trimmed, and the dialog closes with DialogResult true. Cancel closes with false and
 * leaves the fields as they were.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Resources;
using Obnotec.TISIS.Common.Controls;
using ResourceNames = Obnotec.TISIS.Controls.ResourceNames.ResourceNames;

namespace Obnotec.TISIS.Controls.SubProgram
{
	/// <summary>
	/// Логика взаимодействия для CreateSubProgramWindow.xaml
	/// </summary>
	public partial class CreateSubProgramWindow : TISISWindow, INotifyPropertyChanged
	{
		private string _Comment;
		private int _Path;
		private int _Number;
		//--- CONSTRUCTORS ---------------------------------------------------------------------
		public CreateSubProgramWindow()
		{
			// The defaults are assigned after InitializeComponent, so their change notifications
			// reach bindings that are already in place.
			this.InitializeComponent();
			
			this.Comment = "";
			this.Path = 1;
			this.Number = 1;
			this.Title = "";
		}

	    //--- PROPERTIES -----------------------------------------------------------------------
	    public string Comment
	    {
	        get
	        {
	            return this._Comment;
	        }
	        set
	        {
	            this._Comment = value;
                this.OnPropertyChanged(nameof(this.Comment));
            }
	    }

	    public int Path
	    {
	        get
	        {
	            return this._Path;
	        }
	        set
	        {
	            this._Path = value;
                this.OnPropertyChanged(nameof(this.Path));
            }
	    }

	    public int Number
	    {
	        get
	        {
	            return this._Number;
	        }
	        set
	        {
	            this._Number = value;
                this.OnPropertyChanged(nameof(this.Number));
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
            // Copying the handler to a local means the handler list cannot become null between the
            // check and the invoke.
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
	    /// Builds a copy of Comment in which accented Latin-1 letters become their plain ASCII base
	    /// letter. Any other character that is not a letter, digit, whitespace or underscore
	    /// becomes a space, so the length never changes. For example, "Café-1!" becomes "Cafe 1 ",
	    /// which the caller trims to "Cafe 1". An empty comment returns an empty string.
	    /// </summary>
	    private string FilterComment()
	    {
	        char[] mas = this.Comment.ToCharArray();
	        for( int i=0; i < this.Comment.Length; i++ ) 
	        {
	            if ((mas[i] >= 'À') && (mas[i] <= 'Å'))
	            {
	                mas[i] = 'A';
	                continue;
	            }
	            if ((mas[i] >= 'È') && (mas[i] <= 'Ë'))
	            {
	                mas[i] = 'E';
	                continue;
	            }
	            if ((mas[i] >= 'Ì') && (mas[i] <= 'Ï'))
	            {
	                mas[i] = 'I';
	                continue;
	            }
	            // The multiplication sign lies inside this range and is excluded here, so it
	            // reaches the final check and becomes a space.
	            if ((mas[i] >= 'Ò') && (mas[i] <= 'Ø') && (mas[i] != '×'))
	            {
	                mas[i] = 'O';
	                continue;
	            }
	            if ((mas[i] >= 'Ù') && (mas[i] <= 'Ü'))
	            {
	                mas[i] = 'U';
	                continue;
	            }
	            if  (mas[i] == 'Ç')
	            {
	                mas[i] = 'C';
	                continue;
	            }
	            if  (mas[i] == 'Ñ')
	            {
	                mas[i] = 'N';
	                continue;
	            }
	            if  (mas[i] == 'Ý')
	            {
	                mas[i] = 'Y';
	                continue;
	            }
	            if  (mas[i] == 'Ð')
	            {
	                mas[i] = 'D';
	                continue;
	            }
	            if ((mas[i] >= 'à') && (mas[i] <= 'å'))
	            {
	                mas[i] = 'a';
	                continue;
	            }
	            if ((mas[i] >= 'è') && (mas[i] <= 'ë'))
	            {
	                mas[i] = 'e';
	                continue;
	            }
	            if ((mas[i] >= 'ì') && (mas[i] <= 'ï'))
	            {
	                mas[i] = 'i';
	                continue;
	            }
	            // This range ends before the division sign, which therefore becomes a space below;
	            // the slashed o is handled separately.
	            if ((mas[i] >= 'ò') && (mas[i] <= 'ö'))
	            {
	                mas[i] = 'o';
	                continue;
	            }
	            if  (mas[i] == 'ø')
	            {
	                mas[i] = 'o';
	                continue;
	            }
	            if  (mas[i] == 'ç')
	            {
	                mas[i] = 'c';
	                continue;
	            }
	            if  (mas[i] == 'ñ')
	            {
	                mas[i] = 'n';
	                continue;
	            }
	            if ((mas[i] == 'ý') || (mas[i] == 'ÿ'))
	            {
	                mas[i] = 'y';
	                continue;
	            }
	            if  (mas[i] == 'ð')
	            {
	                mas[i] = 'd';
	                continue;
	            }
	            // Letters outside the mapped ranges, such as other accented or non-Latin letters,
	            // pass through unchanged.
	            if (char.IsLetterOrDigit(mas[i]) || char.IsWhiteSpace(mas[i]) || (mas[i] == '_'))
	            {
	                continue;
	            }
	            // The character is replaced rather than removed, so positions in the text stay
	            // aligned with the input.
	            mas[i] = ' ';
	        }
	        return new string(mas);
	    }

        private void ButtonCreate_OnClick( object _Sender, RoutedEventArgs _E )
	    {
	        // Only values from 1 to 4 are accepted for Path; Number is not checked here.
	        if( ( this.Path < 1 ) || ( this.Path > 4 ) )
	        {
	            MessageBox.Show(FileService.TryGetResource<ResourceDictionary>(ResourceNames.UI_MAIN_EXTENDED_DICTIONARY_RESOURCE)[ResourceNames.STRING_OPERATION_UNRRESOLVED] as string,
	                "",
	                MessageBoxButton.OK, MessageBoxImage.Warning);
	            return;
	        }
            // Filtering runs only after validation passes, and writing back through the property
            // updates the bound text before the dialog closes.
            this.Comment = this.FilterComment().Trim();
            this.DialogResult = true;
	        this.Close();
	    }
    }
}
