/*
 * Describes a serializable link from a source program number to a target program number. It also
 * holds the event that triggers the succession, a description, a priority and, for condition-based
 * links, an observable list of conditions. The SuccessionEvent, Description, Priority and
 * Conditions setters pass the old and new values to OnPropertyChanged from TrackableBase, while
 * SourceProgram and TargetProgram are set silently. Clone goes through the copy constructor, which
 * clones the conditions one by one. ToISO joins the conditions' ISO text, and Equals compares the
 * scalar fields plus, for ConditionIso links, the conditions in order.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

using Obnotec.DNCLib.Part.Data.Succession.Conditions;


namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// A succession link for programs
    /// </summary>
    public partial class ProgramSuccessionLink : TrackableBase, ICloneable, IEquatable<ProgramSuccessionLink>
    {

        #region members 
        protected int m_SourceProgram;
        protected int m_TargetProgram;

        protected EnumSuccessionEvent m_SuccessionEvent;
        protected string m_Description;
        protected int m_Priority;

        /// <summary>
        /// Null means the link has no condition list at all. ConditionsSpecified then returns
        /// false, so XmlSerializer leaves the Conditions element out.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<SuccessionCondition> m_Conditions;
        #endregion
        #region constructor
        /// <summary>
        /// A new link is a ConditionIso link with no conditions, so ToISO returns an empty string
        /// until conditions are assigned.
        /// </summary>
        public ProgramSuccessionLink()
        {
            m_SourceProgram = 0;
            m_TargetProgram = 0;
            m_SuccessionEvent = EnumSuccessionEvent.ConditionIso;
            m_Description = "";
            m_Priority = 0;
            m_Conditions = null;
        }

        public ProgramSuccessionLink(ProgramSuccessionLink _ProgramSuccessionLink)
        {
            m_SourceProgram = _ProgramSuccessionLink.m_SourceProgram;
            m_TargetProgram = _ProgramSuccessionLink.m_TargetProgram;
            m_SuccessionEvent = _ProgramSuccessionLink.m_SuccessionEvent;
            m_Description = _ProgramSuccessionLink.m_Description;
            m_Priority = _ProgramSuccessionLink.m_Priority;
            // The copy takes over the source's m_CommandManager value instead of starting without
            // one.
            m_CommandManager = _ProgramSuccessionLink.m_CommandManager;
            m_Conditions = null;
            if (_ProgramSuccessionLink.m_Conditions != null)
            {
                // Conditions are copied only when the source link's event is ConditionIso. For any
                // other event the copy gets null conditions even if the source has some. Each
                // condition is cloned, so editing the copy's conditions leaves the source
                // untouched.
                if (_ProgramSuccessionLink.SuccessionEvent == EnumSuccessionEvent.ConditionIso)
                {
                    m_Conditions = new System.Collections.ObjectModel.ObservableCollection<SuccessionCondition>(_ProgramSuccessionLink.m_Conditions.ToList().ConvertAll(a => { return (SuccessionCondition)a.Clone(); }));
                }
            }
        }
        #endregion
        #region properties

        [XmlAttribute ]
        public int SourceProgram
        {
            get
            {
                return m_SourceProgram;
            }

            set
            {
                // Unlike the setters below, this one does not call OnPropertyChanged, so changing
                // SourceProgram or TargetProgram is not reported.
                m_SourceProgram = value;
            }
        }

        [XmlAttribute ]
        public int TargetProgram
        {
            get
            {
                return m_TargetProgram;
            }

            set
            {
                m_TargetProgram = value;
            }
        }

        [XmlAttribute ]
        public EnumSuccessionEvent SuccessionEvent
        {
            get { return m_SuccessionEvent; }
            set
            {
                EnumSuccessionEvent oldValue = m_SuccessionEvent;
                m_SuccessionEvent = value;
                this.OnPropertyChanged(nameof(this.SuccessionEvent), oldValue, value);
            }
        }

        [XmlAttribute ]
        public string Description
        {
            get { return m_Description; }
            set
            {
                string oldValue = m_Description;
                m_Description = value;
                this.OnPropertyChanged(nameof(this.Description), oldValue, value);
            }
        }

        [XmlAttribute ]
        public int Priority
        {
            get { return m_Priority; }
            set
            {
                int oldValue = m_Priority;
                m_Priority = value;
                this.OnPropertyChanged(nameof(this.Priority), oldValue, value);
            }
        }


        [XmlArray("Conditions", IsNullable = true)]
        [XmlArrayItem("Condition")]
        public System.Collections.ObjectModel.ObservableCollection<SuccessionCondition> Conditions
        {
            get { return m_Conditions; }
            set
            {
                // The old list is snapshotted as clones of its conditions, so later edits to those
                // condition objects do not change the recorded old value. If there was no list
                // before, the old value passed on is null.
                System.Collections.ObjectModel.ObservableCollection<SuccessionCondition> oldValue = null;
                if (m_Conditions != null)
                {
                    oldValue = new System.Collections.ObjectModel.ObservableCollection<SuccessionCondition>(m_Conditions.ToList().ConvertAll(a => { return (SuccessionCondition)a.Clone(); }));
                }
                m_Conditions = value;
                this.OnPropertyChanged(nameof(this.Conditions), oldValue, value);
            }
        }

        /// <summary>
        /// XmlSerializer reads a public bool named after a member plus "Specified" to decide
        /// whether to write that member.
        /// </summary>
        public bool ConditionsSpecified { get { return m_Conditions != null; } }
        #endregion
        #region functions
        /// <summary>
        /// Only ConditionIso links produce ISO text. Other events, and ConditionIso links without conditions,
        /// give an empty string.
        /// </summary>
        public string ToISO()
        {
            if (this.SuccessionEvent == EnumSuccessionEvent.ConditionIso)
            {
                System.Text.StringBuilder oStrB = new System.Text.StringBuilder();
                if (this.Conditions != null)
                {
                    foreach (SuccessionCondition oCondition in this.Conditions)
                    {
                        // Index display is hidden when SourceProgram is 0. Each condition's text
                        // is followed by one space, so two conditions giving "A" and "B" produce
                        // "A B " with a trailing space.
                        oStrB.Append(oCondition.ToISO(hide_index: this.SourceProgram == 0) + " ");
                    }
                }
                return oStrB.ToString();
            }
            return "";
        }

        public virtual object Clone()
        {
            return new ProgramSuccessionLink(this);
        }

        public virtual bool Equals(ProgramSuccessionLink _Other)
        {
            if (_Other == null)
                return false;
            // Conditions are compared only while this link's event is ConditionIso. Both lists must
            // hold the same conditions in the same order.
            if (this.Conditions != _Other.Conditions && this.SuccessionEvent == EnumSuccessionEvent.ConditionIso)
            {
                // This is reached only when the two lists are different instances. If exactly one
                // is null, the links differ. Otherwise SequenceEqual compares the items pairwise
                // with their own equality, so equal lists in a different order count as different.
                if (this.Conditions == null || _Other.Conditions == null || !this.Conditions.SequenceEqual(_Other.Conditions))
                    return false;
            }
            // The event is compared here too, so a ConditionIso link never equals a link with
            // another event. The Description comparison is an ordinal string comparison, in which
            // two null descriptions are equal.
            if (this.SourceProgram == _Other.SourceProgram && this.TargetProgram == _Other.TargetProgram && this.SuccessionEvent == _Other.SuccessionEvent && this.Description == _Other.Description && this.Priority == _Other.Priority)
            {
                return true;
            }
            else
                return false;
        }
        #endregion
    }
}
