using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Xml.Serialization;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data.CustomButtons
{
    /// <summary>
    /// Only Status, Pressed and IsActive notify bound views; changing the other members does not
    /// refresh them.
    /// </summary>
    public partial class CustomButton : INotifyPropertyChanged
    {
        /// <summary>
        /// Status starts as Unknown until a controller value is assigned; it is XmlIgnore, so it
        /// also resets to Unknown on every load.
        /// </summary>
        private EnumMachineButtonStatus _Status = EnumMachineButtonStatus.Unknown;
        private bool _Pressed = false;
        private bool _IsActive;
        private string _ImagePath;
        /// <summary>
        /// The image is not serialized and starts null after loading, so it has to be rebuilt from
        /// ImagePath.
        /// </summary>
        private ImageSource _ImageSource;

        /// <summary>
        /// The five controller variables are public with no XmlIgnore, so XmlSerializer writes
        /// them; ImagePath is the only other serialized member.
        /// </summary>
        private CncVariable _IsPresent;
        private CncVariable _ButtonPressed;
        private CncVariable _ButtonQuickFlash;
        private CncVariable _ButtonSlowFlash;
        private CncVariable _ButtonLightOn;

        /// <summary>
        /// Setting this does not change ImageSource and raises no change event.
        /// </summary>
        public string ImagePath
        {
            get { return _ImagePath; }
            set { _ImagePath = value; }
        }

        /// <summary>
        /// The image shown on the button.
        /// </summary>
        [XmlIgnore]
        public ImageSource ImageSource
        {
            get { return _ImageSource; }
            set { _ImageSource = value; }
        }

        /// <summary>
        /// Whether the button is currently active.
        /// </summary>
        [XmlIgnore]
        public bool IsActive
        {
            get { return _IsActive; }
            set 
            { 
                _IsActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// The status of the button light.
        /// </summary>
        [XmlIgnore]
        public EnumMachineButtonStatus Status
        {
            get { return _Status; }
            set
            {
                // The change event fires even when the value is unchanged, so bound views refresh
                // on every assignment.
                _Status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary> 
        /// Whether the button is currently pressed.
        /// </summary>
        [XmlIgnore]
        public bool Pressed
        {
            get { return _Pressed; }
            set 
            { 
                _Pressed = value;
                OnPropertyChanged("Pressed");
            }
        }

        /// <summary>
        /// Whether the button is present or not.
        /// </summary>
        public CncVariable IsPresent
        {
            get { return _IsPresent; }
            set { _IsPresent = value; }
        }

        /// <summary>
        /// Whether the button is pressed or not.
        /// </summary>
        public CncVariable ButtonPressed
        {
            get { return _ButtonPressed; }
            set { _ButtonPressed = value; }
        }

        /// <summary>
        /// Whether the button light is quick flash or not.
        /// </summary>
        public CncVariable ButtonQuickFlash
        {
            get { return _ButtonQuickFlash; }
            set { _ButtonQuickFlash = value; }
        }

        /// <summary>
        /// Whether the button light is slow flash or not.
        /// </summary>
        public CncVariable ButtonSlowFlash
        {
            get { return _ButtonSlowFlash; }
            set { _ButtonSlowFlash = value; }
        }

        /// <summary>
        /// Whether the button light is lit.
        /// </summary>
        public CncVariable ButtonLightOn
        {
            get { return _ButtonLightOn; }
            set { _ButtonLightOn = value; }
        }

        //
        // Events.
        //
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Callers pass the property name as a literal, so renaming a property means updating its
        /// string, or bindings stop refreshing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the event to a local first means a handler removed by another thread between
            // the null check and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
