/*
 * XML-serializable record of one program in a multi-program list: its number, part number, file
 * name, full path and status. Each setter stores the value and then raises PropertyChanged with
 * that property's name, so bound views update. The parameterless constructor leaves every field at
 * its default, as XmlSerializer needs. The other constructor marks the program Inactive and
 * derives FileName from the path it is given.
 */
using Obnotec.TISIS.MachineBackend.Data.Enum;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase.MultiProgram
{
    public class MultiProgramProgramInfos : INotifyPropertyChanged
    {
        private EnumMultiProgramProgramStatus m_ProgramStatus;
        private int m_Number;
        private int m_PartNumber;
        private string m_FileName;
        private string m_FileFullPath;

        public MultiProgramProgramInfos() { }

        public MultiProgramProgramInfos(int _Number, string _FileFullPath, int _PartNumber)
        {
            this.Status = EnumMultiProgramProgramStatus.Inactive;
            this.Number = _Number;
            this.PartNumber = _PartNumber;
            this.FileFullPath = _FileFullPath;
            // Reads the property set just above, so it must come after it; for example,
            // "dir/O1000.nc" gives "O1000.nc".
            this.FileName = System.IO.Path.GetFileName(this.FileFullPath);
        }

        [XmlElement]
        public int Number
        {
            get { return this.m_Number; }
            set
            {
                m_Number = value;
                this.OnPropertyChanged("Number");
            }
        }
        [XmlElement]
        public int PartNumber
        {
            get { return this.m_PartNumber; }
            set
            {
                m_PartNumber = value;
                this.OnPropertyChanged("PartNumber");
            }
        }
        [XmlElement] public string FileName
        {
            get { return this.m_FileName; }
            set
            {
                m_FileName = value;
                this.OnPropertyChanged("FileName");
            }
        }
        /// <summary>
        /// Setting FileFullPath later does not refresh FileName; the two can drift apart.
        /// </summary>
        [XmlElement] public string FileFullPath { get => this.m_FileFullPath; set { m_FileFullPath = value; this.OnPropertyChanged("FileFullPath"); } }
        [XmlElement] public EnumMultiProgramProgramStatus Status { get => this.m_ProgramStatus; set { m_ProgramStatus = value; this.OnPropertyChanged("Status"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            // With no subscribers the notification is skipped.
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
