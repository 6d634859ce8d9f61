using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Controls.FeatureManagement
{
    /// <summary>
    /// Represents a feature with a name and an active state
    /// </summary>
    public partial class Feature : INotifyPropertyChanged
    {
        #region private fields
        private string mFunctionName;
        private bool mFunctionState;
        #endregion

        #region public events
        // Event to notify when the value changes
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region public properties
        /// <summary>
        /// Name of the function
        /// </summary>
        public string FunctionName
        {
            get { return mFunctionName; }
            set
            {
                mFunctionName = value;
                // Raises change with a resource id, not the caller name, so bindings update only
                // if that id equals "FunctionName".
                OnPropertyChanged(TisisResources.IsFunctionNamePropertyId);
            }
        }

        /// <summary>
        /// If the function is enabled or not
        /// </summary>
        public bool FunctionState
        {
            get { return mFunctionState; }
            set
            {
                mFunctionState = value;
                // This value is later written as-is onto the matching flag of the machine's
                // features object when the window's OK button is pressed.
                OnPropertyChanged(TisisResources.IsFunctionStatePropertyId);
            }
        }
        #endregion

        /// <summary>
        /// Ctor
        /// </summary>
        public Feature()
        {
            // Starts empty rather than null, so a feature never given a name matches no attribute
            // id when saving.
            FunctionName = string.Empty;
        }

        /// <summary>
        /// Allows Feature to notifies the controls that the Feature has been changed.
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Raise the PropertyChanged event if there are any subscribers
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
