/*
 * Describes one alarm to exclude, identified by alarm type and number, with a free-text
 * description. The three values are serialized as XML elements, and each set raises
 * PropertyChanged so bound views refresh.
 */
using System;
using TISIS.MachineBackend.Common;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Obnotec.TISIS.Configuration
{
    public class ErrorExclusion : ICloneable, INotifyPropertyChanged
    {
        private global::TISIS.MachineBackend.Access.Alarm.EnumAlarmType m_Type;
        private int m_Number;
        private string m_Description;

        public ErrorExclusion() { }

        [XmlElement]
        public global::TISIS.MachineBackend.Access.Alarm.EnumAlarmType Type
        {
            get { return m_Type; }
            // Setters notify on every assignment, even when the new value equals the old one.
            set
            {
                m_Type = value;
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public int Number
        {
            get { return m_Number; }
            set
            {
                m_Number = value;
                OnPropertyChanged();
            }
        }

        [XmlElement]
        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a fresh instance field by field, so the copy starts with no PropertyChanged
        /// subscribers. Listeners on the original therefore do not see edits made to the clone.
        /// </summary>
        public object Clone()
        {
            return new ErrorExclusion()
            {
                Number = this.Number,
                Type = this.Type,
                Description = this.Description
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, which is why setters call this
        /// with no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

    }
}
