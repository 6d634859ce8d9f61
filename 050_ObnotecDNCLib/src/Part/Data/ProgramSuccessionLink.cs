/*
 * Holds a directed link from one program, given by an integer, to another, with an event kind,
 * name, description and priority, each written as an XML attribute. A link starts with defaults or
 * as a field-by-field copy of another link, and Clone uses the copy path. Two links are equal when
 * their six fields match.
 */
using System;

using Obnotec.TISIS.CommandManager;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public class ProgramSuccessionLink : TrackableBase, ICloneable, IEquatable<ProgramSuccessionLink>
    {
        #region Members
        /// <summary>
        /// The parameterless constructor sets both program fields to -1 until they are assigned.
        /// </summary>
        private int m_SourceProgram;
        private int m_TargetProgram;
        private EnumSuccessionEvent m_SuccessionEvent;
        private String m_Name;
        private String m_Description;
        private int m_Priority;
        #endregion
        #region Properties
        [XmlAttribute]
        public int SourceProgram
        {
            get
            {
                return m_SourceProgram;
            }
            set
            {
                m_SourceProgram = value;
            }
        }
        [XmlAttribute]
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
        /// <summary>
        /// XmlSerializer writes an enum attribute as the member's name, not its number.
        /// </summary>
        [XmlAttribute]
        public EnumSuccessionEvent SuccessionEvent
        {
            get
            {
                return m_SuccessionEvent;
            }
            set
            {
                m_SuccessionEvent = value;
            }
        }
        [XmlAttribute]
        public String Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        [XmlAttribute]
        public String Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        [XmlAttribute]
        public int Priority
        {
            get
            {
                return m_Priority;
            }
            set
            {
                m_Priority = value;
            }
        }
        #endregion

        /// <summary>
        /// XmlSerializer requires this public parameterless constructor. Attributes missing from
        /// the XML keep these starting values: both ids at -1, priority 1 and empty strings.
        /// </summary>
        public ProgramSuccessionLink()
        {
            m_SourceProgram = -1;
            m_TargetProgram = -1;
            m_SuccessionEvent = EnumSuccessionEvent.Default;
            m_Name = "";
            m_Description = "";
            m_Priority = 1;
        }

        /// <summary>
        /// Reads each property of the given link, so passing null throws NullReferenceException at
        /// the first read. The strings are shared with the source, which is fine because .NET
        /// strings cannot change in place.
        /// </summary>
        public ProgramSuccessionLink(ProgramSuccessionLink _ProgramSuccessionLink)
        {
            m_SourceProgram = _ProgramSuccessionLink.SourceProgram;
            m_TargetProgram = _ProgramSuccessionLink.TargetProgram;
            m_SuccessionEvent = _ProgramSuccessionLink.SuccessionEvent;
            m_Name = _ProgramSuccessionLink.Name;
            m_Description = _ProgramSuccessionLink.Description;
            m_Priority = _ProgramSuccessionLink.Priority;
        }
        #region ICloneable & IEquatable Implementation

        /// <summary>
        /// Changing the returned copy's properties leaves this link unchanged.
        /// </summary>
        public object Clone()
        {
            return new ProgramSuccessionLink(this);
        }

        /// <summary>
        /// Comparing with == on strings is ordinal and case-sensitive, so names "A" and "a" make
        /// two links unequal. A null argument gives false.
        /// </summary>
        public bool Equals(ProgramSuccessionLink _Other)
        {
            if (_Other == null) { return false; }

            return (m_SourceProgram == _Other.SourceProgram &&
                m_TargetProgram == _Other.TargetProgram &&
                m_SuccessionEvent == _Other.SuccessionEvent &&
                m_Name == _Other.Name &&
                m_Description == _Other.Description &&
                m_Priority == _Other.Priority);
        }
        #endregion
    }
}
