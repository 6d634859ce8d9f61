/*
 * Holds one presetter formula entry: a number, a formula and its inverse kept as plain text, a
 * label and a description. Each property setter raises PropertyChanged with the property's name so
 * listeners see every assignment. No formula is parsed or evaluated here.
 */
namespace Obnotec.TISIS.Database.Model {
    using Obnotec.TISIS.Localization.Localize;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Formula for convert diameter from X-Axis to presetter Visualization
    /// </summary>
    public class PresetterFormula : INotifyPropertyChanged {
        private int mNumber;

        private string mFormula;

        private string mInverseFormula;

        private string mLabel;

        private string mDescription;

        /// <summary>
        /// Starts every string as empty rather than null. The assignments go through the setters,
        /// but no handler can be attached yet, so nothing is raised.
        /// </summary>
        public PresetterFormula() {
            this.Number = 0;
            this.Formula = "";
            this.InverseFormula = "";
            this.Label = "";
            this.Description = "";
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
            // Copying the event to a local means a handler removed on another thread between the
            // null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
            if (propertyChangedEventHandler == null)
                return;
            propertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion INotifyPropertyChanged Members

        public int Number {
            get => this.mNumber;
            set {
                // The event fires even when the value is unchanged, because none of the setters
                // compares the old and new value.
                this.mNumber = value;
                this.OnPropertyChanged(nameof(Number));
            }
        }

        public string Formula {
            get => this.mFormula;
            set {
                this.mFormula = value;
                this.OnPropertyChanged(nameof(Formula));
            }
        }

        public string InverseFormula {
            get => this.mInverseFormula;
            set {
                this.mInverseFormula = value;
                this.OnPropertyChanged(nameof(InverseFormula));
            }
        }

        public string Label {
            get => this.mLabel;
            set {
                this.mLabel = value;
                this.OnPropertyChanged(nameof(Label));
            }
        }

        public string Description {
            get => this.mDescription;
            set {
                this.mDescription = value;
                this.OnPropertyChanged(nameof(Description));
            }
        }
    }
}
