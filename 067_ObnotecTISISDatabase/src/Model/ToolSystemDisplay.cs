/*
 * Pairs one ToolSystem with a collection of PositionDisplay items and notifies listeners when
 * either reference is replaced. DisplayPosition reads the place number straight from whatever
 * ToolSystem is current.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Localization.Localize;

namespace Obnotec.TISIS.Database.Model {
    /// <summary>
    /// Class who hold a tool and its postion in machine.
    /// </summary>
    public partial class ToolSystemDisplay : INotifyPropertyChanged {
        private ObservableCollection<PositionDisplay> mPositionDisplays;

        private ToolSystem mToolsystem;

        /// <summary>
        /// Creates both members up front so Toolsystem and PositionDisplays are non-null on a new
        /// instance.
        /// </summary>
        public ToolSystemDisplay() {
            this.Toolsystem = new ToolSystem();
            this.PositionDisplays = new ObservableCollection<PositionDisplay>();
        }

        #region Properties

        public ToolSystem Toolsystem {
            get => this.mToolsystem;
            set {
                this.mToolsystem = value;
                this.OnPropertyChanged(nameof(Toolsystem));
            }
        }

        /// <summary>
        /// Computed on each read and never announced. Replacing Toolsystem raises only
        /// "Toolsystem", and a changed place number raises nothing for DisplayPosition here.
        /// </summary>
        public int DisplayPosition => Toolsystem.PlaceNumber;

        public ObservableCollection<PositionDisplay> PositionDisplays {
            get => this.mPositionDisplays;
            set {
                // Only replacing the whole collection raises PropertyChanged here; adding or
                // removing items is reported by the ObservableCollection itself.
                this.mPositionDisplays = value;
                this.OnPropertyChanged(nameof(PositionDisplays));
            }
        }

        #endregion Properties

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
            PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
            if (propertyChangedEventHandler == null)
                return;
            propertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion INotifyPropertyChanged Members
    }
}
