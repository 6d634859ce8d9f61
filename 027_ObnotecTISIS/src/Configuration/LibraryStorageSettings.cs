/*
 * Names one library storage location and its path, raising PropertyChanged on each set so bound
 * views update. Clone returns a new object with the same name and path and no subscribers.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Configuration
{
    public class LibraryStorageSettings : ICloneable, INotifyPropertyChanged
    {
        private string _name;
        private string _path;

        public LibraryStorageSettings() { }


        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged();
            }
        }

        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                OnPropertyChanged();
            }
        }

        public object Clone()
        {
            return new LibraryStorageSettings()
            {
                Path = this.Path,
                Name = this.Name
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the property name, so setters pass nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the event to a local first means a handler removed on another thread between
            // the check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
