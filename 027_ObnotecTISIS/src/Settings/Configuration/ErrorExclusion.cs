/*
 * Holds one XML-serializable alarm exclusion entry made of an alarm type, a number and a
 * description, and tells listeners through PropertyChanged whenever any of the three is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using TISIS.MachineBackend.Access.Alarm;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class ErrorExclusion : ICloneable, INotifyPropertyChanged
    {
        private EnumAlarmType _type;
        private int _number;
        private string _description;

        public ErrorExclusion()
        {
            
        }

        [XmlElement]
        public EnumAlarmType Type
        {
            get { return _type; }
            // Raises the notification on every assignment, even when the new value equals the old
            // one, because the setter makes no comparison.
            set
            {
                _type = value; 
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public int Number
        {
            get { return _number; }
            set
            {
                _number = value; 
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value; 
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the values through the setters, but the new object has no subscribers yet, so
        /// those notifications reach nobody.
        /// </summary>
        public object Clone()
        {
            ErrorExclusion newErrorExclusion = new ErrorExclusion();
            newErrorExclusion.Type = Type;
            newErrorExclusion.Number = Number;
            newErrorExclusion.Description = Description;
            return newErrorExclusion;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so assigning Number raises
        /// "Number"; with no subscribers the null-conditional call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
