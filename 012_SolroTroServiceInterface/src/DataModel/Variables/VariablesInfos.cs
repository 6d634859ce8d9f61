/*
 * Data contract holding the list of custom macro variables, with the standard
 * INotifyPropertyChanged event for binding.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SolroTro.ServiceInterface.DataModel.Variables
{
    [DataContract]
    public class VariablesInfos : INotifyPropertyChanged
    {
        private List<CustomMacroVariables> _CustomMacroVariables;

        public VariablesInfos()
        {
            // Starting with an empty list means the getter returns null only if a caller assigns
            // null.
            this._CustomMacroVariables = new List<CustomMacroVariables>();
        }

        public List<CustomMacroVariables> CustomMacroVariables
        {
            get
            {
                return _CustomMacroVariables;
            }
            set
            {
                _CustomMacroVariables = value;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When called with no argument from a property, CallerMemberName fills in that property's
        /// name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler _handler = this.PropertyChanged;
            if (_handler == null)
                return;

            _handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
