/*
 * Abstract base for one timed machine-state interval; each subclass is registered as a known type
 * so the contract serializer accepts any of them. Start and end are converted to UTC on set and
 * come back marked UTC, and Duration is their difference. Subclasses supply Add and Clone:
 * MergeMachineStateList uses a null from Add to keep two intervals apart, and Clip works on a
 * Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SolroTro.OEE.DataModel.State;

namespace SolroTro.OEE.DataModel.State
{
    /// <summary>
    /// This allows operations over collections of states
    /// </summary>
    [KnownType(typeof(OffMachineState))]
    [KnownType(typeof(PowerOnMachineState))]
    [KnownType(typeof(WarmUpMachineState))]
    [KnownType(typeof(SetupMachineState))]
    [KnownType(typeof(ProductionMachineState))]
    [KnownType(typeof(AlarmMachineState))]
    [KnownType(typeof(UnknownMachineState))]
    [DataContract(IsReference = true)]
    public abstract class MachineStateBase : ICloneable, IEntity
    {
        private int m_Id;

        #region Properties
        [IgnoreDataMember]
        public abstract EnumMachineState MachineState { get; }

        [DataMember]
        public int Id 
        { 
            get { return m_Id; }
            set { m_Id = value;}
        }

        private DateTime m_StartDateTime;
        [DataMember]
        public DateTime StartDateTime 
        { 
            get
            {
                // Only the Kind is stamped, with no shift of the clock time, so a value written
                // through the setter reads back as the same instant.
                return DateTime.SpecifyKind(m_StartDateTime, DateTimeKind.Utc);
            }

            set
            {
                // ToUniversalTime treats an Unspecified value as local time, so such an input is
                // shifted by the local offset.
                m_StartDateTime = value.ToUniversalTime();
            }
        }

        private DateTime m_EndDateTime;
        [DataMember]
        public DateTime EndDateTime 
        { 
            get
            {
                return DateTime.SpecifyKind(m_EndDateTime, DateTimeKind.Utc);
            }

            set
            {
                m_EndDateTime = value.ToUniversalTime();
            }
        }

        private string m_WorkOrderId;
        [DataMember]
        public string WorkOrderId
        {
            get
            {
                return m_WorkOrderId;
            }
            set
            {
                m_WorkOrderId = value;
            }
        }

        [NotMapped]
        public TimeSpan Duration { get { return EndDateTime - StartDateTime; } }
        #endregion
        #region Public Methods
        /// <summary>
        /// Delegates to the left operand's Add, so a null left operand throws and the result can be
        /// null.
        /// </summary>
        public static MachineStateBase operator +(MachineStateBase _Obj1, MachineStateBase _Obj2)
        {
            return _Obj1.Add(_Obj2);
        }

        /// <summary>
        /// MergeMachineStateList treats a null result as keeping the two intervals separate.
        /// </summary>
        public abstract MachineStateBase Add(MachineStateBase _OtherMachineState);

        /// <summary>
        /// True if it's contained in a range.
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        /// <returns></returns>
        public virtual bool IsContainedIn(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();
            // Both bounds are inclusive: an interval from 08:00 to 09:00 counts as contained in
            // the range 08:00 to 09:00.
            return this.StartDateTime >= _StartDateTime && this.EndDateTime <= _EndDateTime;
        }

        /// <summary>
        /// The bounds are converted to UTC before comparison, as in IsContainedIn, and a range that
        /// does not overlap can yield an end before the start and a negative Duration.
        /// </summary>
        public virtual MachineStateBase Clip(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            // Cloning first leaves this instance untouched; the bounds only narrow the copy, so a
            // state from 08:00 to 10:00 clipped to 09:00 to 12:00 becomes 09:00 to 10:00.
            MachineStateBase lReturnValue = (MachineStateBase)this.Clone();
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();
            if (_StartDateTime > lReturnValue.StartDateTime)
            {
                lReturnValue.StartDateTime = _StartDateTime;
            }
            if (_EndDateTime < lReturnValue.EndDateTime)
            {
                lReturnValue.EndDateTime = _EndDateTime;
            }
            return lReturnValue;
        }

        public abstract object Clone();

        public static List<MachineStateBase> MergeMachineStateList(List<MachineStateBase> _List1, List<MachineStateBase> _List2)
        {
            // If one side is null or empty, the other list itself is returned rather than a copy,
            // and that list may be null too.
            if ((_List1 == null) || (_List1.Count == 0))
            {
                return _List2;
            }
            if ((_List2 == null) || (_List2.Count == 0))
            {
                return _List1;
            }

            MachineStateBase lLastMachineState = _List1.Last();
            MachineStateBase lFirstMachineState = _List2.First();
            List<MachineStateBase> lReturnValue = new List<MachineStateBase>();

            MachineStateBase lSumValue = lLastMachineState.Add(lFirstMachineState);
            if (lSumValue != null)
            {
                lReturnValue.AddRange(_List1);
                // Only the seam pair is combined: the sum replaces the last state of _List1 in the
                // copy, and Skip(1) drops the first state of _List2 that the sum absorbed.
                lReturnValue.Remove(lLastMachineState);
                lReturnValue.Add(lSumValue);
                lReturnValue.AddRange(_List2.Skip(1));
            }
            else // add two events separated
            {
                lReturnValue.AddRange(_List1);
                lReturnValue.AddRange(_List2);
            }
            return lReturnValue;
        }
        #endregion
        #region Classes
        protected MachineStateBase(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            this.StartDateTime = _StartDateTime;
            this.EndDateTime  = _EndDateTime;
        }

        /// <summary>
        /// Both bounds take the current local time, converted to UTC, so a new instance has a
        /// duration of nearly zero.
        /// </summary>
        protected MachineStateBase()
            : this(DateTime.Now, DateTime.Now)
        {
        }
        #endregion
    }
}
