/*
 * Holds a tool before and after a tool-number change together with a flag, and raises
 * PropertyChanged from each setter so that bound views can refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    public partial class ToolNumberModification : INotifyPropertyChanged
    {
        #region Fields

        Tool oldTool;
        Tool newTool;
        bool toolNumberMustBeModified;

        #endregion

        #region Constructors

        public ToolNumberModification()
        {
            // The flag starts from the saved application setting, which is read only once here. No
            // handler can be attached yet, so the event raised by this setter does nothing.
            ToolNumberMustBeModified = Properties.Settings.Default.ShowToolNumberModificationPopup;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the OldTool
        /// </summary>
        public Tool OldTool
        {
            get
            {
                return oldTool;
            }
            set
            {
                oldTool = value;
                // The event is raised on every assignment, even when the value does not change.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the NewTool
        /// </summary>
        public Tool NewTool
        {
            get
            {
                return newTool;
            }
            set
            {
                newTool = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the ToolNumberMustBeModified
        /// </summary>
        public bool ToolNumberMustBeModified
        {
            get
            {
                return toolNumberMustBeModified;
            }
            set
            {
                toolNumberMustBeModified = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// CallerMemberName supplies the calling property's name, so assigning NewTool raises the
        /// event with "NewTool".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The null-conditional call skips raising the event when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
