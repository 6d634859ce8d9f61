/*
 * Holds the descriptive settings of a part template as bindable properties: name, description,
 * file path, units, machine type and subtype, position and a project flag. Every setter except
 * TemplateType stores the value and raises PropertyChanged unconditionally, even when the new
 * value equals the old one, so listeners may see repeated notifications. TemplateType changes
 * raise no notification at all. There is no validation or derived state: values stay exactly as
 * assigned, and the empty constructor leaves strings null, numbers zero and enums at their zero
 * value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartTemplate : INotifyPropertyChanged
    {
        #region Variable
        private int m_TemplateId;
        private string m_Name;
        private string m_Description;
        private Boolean m_IsLANBENORProject;
        private int m_Lcid;
        private EnumUnit m_Unit;
        private EnumMachineType m_MachineType;
        private EnumMachineSubtype m_MachineSubtype;
        private string m_FilePath;
        private EnumTemplateType m_TemplateType;
        private Int32 m_Position;
        /// <summary>
        /// Kept apart from m_Unit; the two values are independent, and neither setter changes the
        /// other.
        /// </summary>
        private EnumUnit m_SelectedUnit;
        #endregion

        #region Constructor
        /// <summary>
        /// Performs no setup, so every field keeps its type default until a setter assigns it.
        /// </summary>
        public PartTemplate()
        {

        }
        #endregion

        #region Properties
        public EnumMachineType MachineType
        {
            get
            {
                return this.m_MachineType;
            }

            set
            {
                this.m_MachineType = value;
                this.OnPropertyChanged("MachineType");
            }
        }

        public EnumMachineSubtype MachineSubtype
        {
            get
            {
                return this.m_MachineSubtype;
            }
            set
            {
                this.m_MachineSubtype = value;
                this.OnPropertyChanged("MachineSubtype");
            }
        }

        public EnumTemplateType TemplateType
        {
            get
            {
                return this.m_TemplateType;
            }

            // Stores the value without calling OnPropertyChanged, so views bound to TemplateType
            // do not update when it changes.
            set
            {
                this.m_TemplateType = value;
            }
        }

        public string FilePath
        {
            get
            {
                return this.m_FilePath;
            }
            set
            {
                this.m_FilePath = value;
                this.OnPropertyChanged("FilePath");
            }
        }

        public int LCID
        {
            get
            {
                return this.m_Lcid;
            }
            set
            {
                this.m_Lcid = value;
                this.OnPropertyChanged("LCID");
            }
        }

        public string Name
        {
            get
            {
                return this.m_Name;
            }

            set
            {
                this.m_Name = value;
                this.OnPropertyChanged("Name");
            }
        }

        public Int32 Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                this.m_Position = value;
                this.OnPropertyChanged("Position");
            }
        }

        public string Description
        {
            get
            {
                return this.m_Description;
            }

            set
            {
                this.m_Description = value;
                this.OnPropertyChanged("Description");
            }
        }

        public EnumUnit Unit
        {
            get
            {
                return this.m_Unit;
            }

            set
            {
                this.m_Unit = value;
                this.OnPropertyChanged("Unit");
            }
        }

        public EnumUnit SelectedUnit
        {
            get
            {
                return this.m_SelectedUnit;
            }

            set
            {
                this.m_SelectedUnit = value;
                this.OnPropertyChanged("SelectedUnit");
            }
        }

        public Boolean IsLANBENORProject
        {
            get
            {
                return m_IsLANBENORProject;
            }
            set
            {
                m_IsLANBENORProject = value;
                this.OnPropertyChanged("IsLANBENORProject");
            }
        }
        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Snapshotting the delegate into a local keeps a handler that unsubscribes after the null
        /// check from leaving a null delegate to invoke. CallerMemberName would supply the
        /// property's name, but every setter here passes the name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            PropertyChangedEventHandler lEventHandler = PropertyChanged;

            if (lEventHandler != null)
            {
                lEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
