/*
 * Pairs a Program with a selection flag so a list of programs can be ticked for printing.
 * ProgramData and IsSelectedForPrint only forward to Program and IsSelected, so all change notices
 * are raised under those two names.
 */
using System.ComponentModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Printing
{
    public class SelectedProgramItem : INotifyPropertyChanged
    {
        public SelectedProgramItem()
        {

        }

        public Program Program
        {
            get { return _Program; }
            set
            {
                _Program = value;

                OnPropertyChanged();
            }
        }
        private Program _Program;

        /// <summary>The print helper's name for <see cref="Program"/>.</summary>
        public Program ProgramData
        {
            // Read-only and without a notice of its own; a listener bound here has to rely on the
            // Program event.
            get { return Program; }
        }

        /// <summary>The print configuration's name for <see cref="IsSelected"/>.</summary>
        public bool IsSelectedForPrint
        {
            get { return IsSelected; }
            // Goes through the IsSelected setter, so the event raised carries the name IsSelected,
            // not IsSelectedForPrint.
            set { IsSelected = value; }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;

                OnPropertyChanged();
            }
        }
        private bool _IsSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // The local copy guards against the last handler being removed after the null check.
            PropertyChangedEventHandler lHandler = PropertyChanged;

            if (lHandler != null)
                lHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
