using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System.ComponentModel;

/// <summary>
/// FunctionParameter class
/// </summary>
namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public abstract class FunctionParameter : INotifyPropertyChanged, IDisposable
    {
        #region Constructors...
        protected FunctionParameter(string _ParameterName) {
            ParameterName = _ParameterName;
        }
        #endregion

        #region Private fields...
        /// <summary>
        /// Kept apart from m_Value, so HasValue and Value can disagree unless callers set both.
        /// </summary>
        private bool										hasValue;
        private CodeElement									codeElement;
        /// <summary>
        /// Protected so that derived parameter types can read or write the value without raising
        /// PropertyChanged.
        /// </summary>
        protected object									m_Value;
        private string										parameterName;
        private PropertyChangedEventHandler					propertyChanged;
        private string										description;
        #endregion

        #region Public properties...
        /// <summary>
        /// Name of the parameter
        /// </summary>
        public string ParameterName {
            get { return parameterName; }
            set {
                // Every setter raises PropertyChanged even when the new value equals the old one.
                parameterName	= value;
                OnPropertyChanged("ParameterName");
            }
        }

        /// <summary>
        /// CodeElement to which this function paramter belongs to.
        /// </summary>
        public CodeElement CodeElement {
            get { return codeElement; }
            set {
                codeElement	= value;
                OnPropertyChanged("CodeElement");
            }
        }

        /// <summary>
        /// Has this parameter a value or is the value null?
        /// </summary>
        public bool HasValue {
            get { return hasValue; }
            set {
                hasValue	= value;
                OnPropertyChanged("HasValue");
            }
        }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        public object Value {
            get { return m_Value; }
            set {
                // Setting Value does not update HasValue; the two flags are maintained separately.
                m_Value	= value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Description of the value of the parameter
        /// </summary>
        public string Description {
            get { return description; }
        }

        // *********************** ABSTRACT
        public abstract bool HasVariable { get; }

        public abstract System.Type ParameterType { get; }
        #endregion

        #region Public methods...
        /// <summary>
        /// Sets the description of the value of the parameter
        /// </summary>
        public void SetDescription(string _Description) {
            description	= _Description;
            OnPropertyChanged("Description");
        }

        /// <summary>
        /// Holds nothing to release, and existing event subscribers remain attached after the call.
        /// </summary>
        public void Dispose() {
        }
        #endregion

        #region INotifyPropertyChanged Members...
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                // Catch the local variable to make this a thread safe operation
                PropertyChangedEventHandler overrideDelegate = propertyChanged;
                PropertyChangedEventHandler originalDelegate;
                // If another thread changed the handler between the read and the exchange,
                // CompareExchange returns that newer delegate and the loop retries, so no
                // subscription is lost.
                do {
                    originalDelegate            = overrideDelegate;
                    PropertyChangedEventHandler newDelegate = (PropertyChangedEventHandler)System.Delegate.Combine(originalDelegate, value);
                    // Try the compare exchange operation and loop until success
                    overrideDelegate    = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, newDelegate, originalDelegate);
                } while(overrideDelegate != (object)originalDelegate);
            }
            remove {
                // Catch the local variable to make this a thread safe operation
                PropertyChangedEventHandler overrideDelegate    = propertyChanged;
                PropertyChangedEventHandler originalDelegate;
                // Removal uses the same retry loop; removing a handler that was never added leaves
                // the list unchanged.
                do {
                    originalDelegate            = overrideDelegate;
                    PropertyChangedEventHandler newDelegate = (PropertyChangedEventHandler)System.Delegate.Remove(originalDelegate, value);
                    // Try the compare exchange operation and loop until success
                    overrideDelegate    = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, newDelegate, originalDelegate);
                } while(overrideDelegate != (object)originalDelegate);
            }
        }

        protected virtual void OnPropertyChanged(string _PropertyName) {
            // The handler is copied first, so an unsubscribe on another thread between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler propertyChangedEvent = propertyChanged;
            if(propertyChangedEvent!=null) {
                propertyChangedEvent(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
