/*
 * Models one operation as a slice of a program channel's ISO code text, bounded by a start offset
 * and an exclusive end offset, together with scheduling values, the tools it uses and display
 * flags. Most setters raise PropertyChanged only when the value actually changes, so bound views
 * refresh without redundant notifications; UsedTools and Consumption raise on every assignment.
 * The channel comes from the second constructor or from Initialize, and it must be set before
 * ISOCode is read; EndOffset silently shrinks to the channel's text length. Clone builds an
 * independent copy, whereas CopyTo pushes this instance's values into an existing operation and
 * can skip the calculated results.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Operation : INotifyPropertyChanged, ICloneable
    {
        #region Data
        private String m_Title;
        /// <summary>
        /// Start index into the channel's ISO code text; together with m_EndOffset it bounds the
        /// substring returned by ISOCode.
        /// </summary>
        private Int32 m_StartOffset;
        /// <summary>
        /// Exclusive end index: ISOCode takes EndOffset - StartOffset characters, so equal offsets
        /// yield an empty string.
        /// </summary>
        private Int32 m_EndOffset;
        private ProgramChannel m_ProgramChannel;
        private Double m_StartTime;
        private Double m_Duration;
        /// <summary>
        /// Created by the constructor, so a new operation starts with an empty, non-null tool list.
        /// </summary>
        private ObservableCollection<Tool> m_UsedTools;
        private Boolean m_IsEmpty;
        private Int32 m_Column;
        private Boolean m_IsInError = false;
        private Boolean m_IsSelected = false;
        private Boolean m_IsInCriticalPath = false;
        private Boolean m_IsRemoved = false;
        /// <summary>
        /// A fresh Guid is assigned on each construction, but Clone and CopyTo overwrite it with
        /// the source's Id, so copies keep the same identity as their source.
        /// </summary>
        private Guid m_Id;
        private EnumOperationIcon m_Icon;
        private Double m_Consumption;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the channel null, so the caller must supply it through Initialize before ISOCode
        /// can be read; until then EndOffset is not clamped.
        /// </summary>
        public Operation()
        {
            m_UsedTools = new ObservableCollection<Tool>();
            m_Id = Guid.NewGuid();
            m_Icon = EnumOperationIcon.Unknown;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the Guid, the tool list and the Icon
        /// are set before the channel is stored.
        /// </summary>
        public Operation(ProgramChannel _ProgramChannel)
            : this()
        {
            m_ProgramChannel = _ProgramChannel;
        }
        #endregion

        #region Method
        #region Initialize
        /// <summary>
        /// Sets the channel after construction without raising PropertyChanged, so views bound to
        /// ProgramChannel are not notified of the change.
        /// </summary>
        public void Initialize(ProgramChannel _ProgramChannel)
        {
            m_ProgramChannel = _ProgramChannel;
        }
        #endregion

        #region ProgramChannel
        public ProgramChannel ProgramChannel
        {
            get
            {
                return m_ProgramChannel;
            }
        }
        #endregion

        #region Title
        public String Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                if (m_Title != value)
                {
                    m_Title = value;
                    OnPropertyChanged("Title");
                }
            }
        }
        #endregion

        #region IsEmpty
        public Boolean IsEmpty
        {
            get
            {
                return m_IsEmpty;
            }
            set
            {
                if (m_IsEmpty != value)
                {
                    m_IsEmpty = value;
                    OnPropertyChanged("IsEmpty");
                }
            }
        }
        #endregion

        #region StartOffset
        public Int32 StartOffset
        {
            get
            {
                return m_StartOffset;
            }
            set
            {
                if (m_StartOffset != value)
                {
                    m_StartOffset = value;
                    OnPropertyChanged("StartOffset");
                }
            }
        }
        #endregion

        #region EndOffset
        public Int32 EndOffset
        {
            get
            {
                // Without a channel there is no text length to check against, so the raw stored
                // value is returned.
                if (m_ProgramChannel != null)
                {
                    // Clamping rewrites the field itself and raises no notification; for example,
                    // a stored 120 on a channel whose ISO code is 100 characters long is reset to
                    // 100 and stays 100 afterwards.
                    if (m_EndOffset > m_ProgramChannel.ISOCode.Length)
                    {
                        m_EndOffset = m_ProgramChannel.ISOCode.Length;
                    }
                }

                return m_EndOffset;
            }
            set
            {
                if (m_EndOffset != value)
                {
                    m_EndOffset = value;
                    OnPropertyChanged("EndOffset");
                }
            }
        }
        #endregion

        #region Duration
        public Double Duration
        {
            get
            {
                return m_Duration;
            }
            set
            {
                if (m_Duration != value)
                {
                    m_Duration = value;
                    OnPropertyChanged("Duration");
                }
            }
        }
        #endregion

        #region StartTime
        public Double StartTime
        {
            get
            {
                return m_StartTime;
            }
            set
            {
                if (m_StartTime != value)
                {
                    m_StartTime = value;
                    OnPropertyChanged("StartTime");
                }
            }
        }
        #endregion

        #region Column
        public Int32 Column
        {
            get
            {
                return m_Column;
            }
            set
            {
                if (m_Column != value)
                {
                    m_Column = value;
                    OnPropertyChanged("Column");
                }
            }
        }
        #endregion

        #region EndTime
        public Double EndTime
        {
            get
            {
                // Derived on each read rather than stored, so it raises no PropertyChanged of its
                // own; StartTime 2.5 and Duration 1.5 give 4.0.
                return StartTime + Duration;
            }
        }
        #endregion

        #region ISOCode
        public String ISOCode
        {
            get
            {
                // Requires a channel. EndOffset is read through its getter, so the length uses the
                // clamped end; StartOffset 10 and EndOffset 25 return the 15 characters starting
                // at index 10. Substring throws if StartOffset is greater than the clamped end.
                return m_ProgramChannel.ISOCode.Substring(StartOffset, EndOffset - StartOffset);
            }
        }
        #endregion

        #region IsInError
        public Boolean IsInError
        {
            get
            {
                return m_IsInError;
            }
            set
            {
                if (m_IsInError != value)
                {
                    m_IsInError = value;
                    OnPropertyChanged("IsInError");
                }
            }
        }
        #endregion

        #region IsSelected
        public Boolean IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        #endregion

        #region IsInCriticalPath
        public Boolean IsInCriticalPath
        {
            get
            {
                return m_IsInCriticalPath;
            }
            set
            {
                if (m_IsInCriticalPath != value)
                {
                    m_IsInCriticalPath = value;
                    OnPropertyChanged("IsInCriticalPath");
                }
            }
        }
        #endregion

        #region Id
        public Guid Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                if (m_Id != value)
                {
                    m_Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        #endregion

        #region IsRemoved
        public Boolean IsRemoved
        {
            get
            {
                return m_IsRemoved;
            }
            set
            {
                if (m_IsRemoved != value)
                {
                    m_IsRemoved = value;
                    OnPropertyChanged("IsRemoved");
                }
            }
        }
        #endregion

        #region UsedTools
        public ObservableCollection<Tool> UsedTools
        {
            get
            {
                return m_UsedTools;
            }
            set
            {
                // Replaces the collection reference without an equality check, so assigning the
                // same instance still raises the notification.
                m_UsedTools = value;
                OnPropertyChanged("UsedTools");
            }
        }
        #endregion

        #region Icon
        public EnumOperationIcon Icon
        {
            get
            {
                return m_Icon;
            }
            set
            {
                if (m_Icon != value)
                {
                    m_Icon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }
        #endregion

        #region Consumption
        public Double Consumption
        {
            get
            {
                return m_Consumption;
            }
            set
            {
                // No equality check here, so each assignment raises Consumption even when the
                // value is unchanged.
                m_Consumption = value;
                OnPropertyChanged("Consumption");
            }
        }
        #endregion

        #region ToString
        public override string ToString()
		{
			// Returns Title as is, so an operation without a title yields null.
			return (this.Title);
		}
        #endregion
        
        #region Clone
        public Object Clone()
        {
            Operation NewOperation;


            // Passing the same channel makes the clone read its ISO code from the same source
            // text.
            NewOperation = new Operation(m_ProgramChannel);
            NewOperation.Id = this.Id;
            NewOperation.Title = Title;
            NewOperation.Column = this.Column;
            NewOperation.Duration = this.Duration;
            // Reads EndOffset through its getter, so the clone receives the already clamped value.
            NewOperation.EndOffset = this.EndOffset;
            NewOperation.StartOffset = this.StartOffset;
            NewOperation.IsEmpty = this.IsEmpty;
            NewOperation.StartTime = this.StartTime;
            // A new collection holding the same Tool references: adding or removing tools on the
            // clone leaves the original's list alone, but the Tool objects themselves are shared.
            NewOperation.UsedTools = new ObservableCollection<Tool>(this.UsedTools);
            NewOperation.IsInError = this.IsInError;
            NewOperation.IsSelected = this.IsSelected;
            NewOperation.IsInCriticalPath = this.IsInCriticalPath;
            NewOperation.IsRemoved = this.IsRemoved;
            NewOperation.Consumption = this.Consumption;

            return NewOperation;
        }
        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            // Copying the delegate to a local keeps the null check and the invocation on the same
            // snapshot, even if a handler unsubscribes in between.
            PropertyChangedEventHandler lEventHandler = PropertyChanged;

            if (lEventHandler != null)
            {
                lEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion

        #region CopyTo
        /// <summary>
        /// Overwrites the target's values with this one's but leaves the target's channel
        /// untouched. With _CopyCalculationResults false, the target keeps its own duration, start
        /// time, icon, error, selection and critical-path flags, tools and consumption.
        /// </summary>
        public void CopyTo(Operation _OtherOperation, Boolean _CopyCalculationResults = true)
        {
            _OtherOperation.Column = Column;
            if (_CopyCalculationResults)
            {
                _OtherOperation.Duration = Duration;
                _OtherOperation.Icon = Icon;
                _OtherOperation.StartTime = StartTime;
                _OtherOperation.IsInError = IsInError;
                // Assigns the same collection instance rather than a copy as Clone does, so
                // afterwards both operations share one tool list.
                _OtherOperation.UsedTools = UsedTools;
                _OtherOperation.IsSelected = IsSelected;
                _OtherOperation.IsInCriticalPath = IsInCriticalPath;
                _OtherOperation.Consumption = Consumption;
            }

            // Read through the getter, so the value is clamped against this operation's channel,
            // not the target's.
            _OtherOperation.EndOffset = EndOffset;
            _OtherOperation.Id = Id;
            _OtherOperation.IsEmpty = IsEmpty;
            _OtherOperation.StartOffset = StartOffset;
            _OtherOperation.Title = Title;
            _OtherOperation.IsRemoved = IsRemoved;
        }
        #endregion
        #endregion
    }
}
