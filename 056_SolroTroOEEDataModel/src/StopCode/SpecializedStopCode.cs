/*
 * Defines twenty stop-code kinds, each a StopCodeBase subclass that holds a start and end time and
 * reports one fixed EnumStopCode value through its StopCode property. Every class follows one
 * pattern: the + operator forwards to Add, which merges two stops of the same concrete class into
 * a new instance. The new start comes from the Min extension over both starts and the new end from
 * the Max extension over both ends, and the left operand's Id is kept. Mixing kinds, or passing
 * null as the right side, yields null rather than an exception. Clone copies only the two times
 * and the Id, ToString joins Id, start, end and kind with spaces, and the parameterless
 * constructors take both times from separate DateTime.Now readings.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.StopCode
{
    /// <summary>
    /// Maintenance planned
    /// </summary>
    [DataContract]
    public class MaintenancePlannedStopCode : StopCodeBase
    {
        /// <summary>
        /// MaintenancePlannedStopCode
        /// </summary>
        public MaintenancePlannedStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// MaintenancePlannedStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public MaintenancePlannedStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static MaintenancePlannedStopCode operator +(MaintenancePlannedStopCode _Obj1, MaintenancePlannedStopCode _Obj2)
        {
            // Forwards to the virtual Add on the left operand and casts the StopCodeBase result
            // back to this class. A null left operand throws NullReferenceException at the call. A
            // null right operand makes Add return null, and casting null succeeds, so the operator
            // returns null. In a chain such as a + b + c, a null from the first step makes the
            // second step throw, because Add is then called on null.
            return (MaintenancePlannedStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // The as-cast turns both a null argument and a stop of any other concrete class into
            // null, so merging across kinds never throws here. Matching is by runtime type, not by
            // comparing the StopCode properties of the two stops.
            MaintenancePlannedStopCode _LocalStopCode = _OtherStopCode as MaintenancePlannedStopCode;
            if (_LocalStopCode == null)
            {
                // A mismatch is reported only through this null return, so callers must check it.
                // Neither operand is altered on this path or on the merge path below.
                return null;
            }

            // _Max is filled from the Min extension over the two start times and becomes the
            // merged start. If Min returns the earlier time, starts of 08:00 and 09:30 give 08:00.
            // No test is made that the two intervals overlap or touch before they are combined.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            // _Min is filled from the Max extension over the two end times and becomes the merged
            // end. With a Max that yields the later value, ends of 10:00 and 09:45 give 10:00, so
            // the example above would span 08:00 to 10:00.
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // A fresh instance is built from the two derived times, and only this instance's Id is
            // carried over; the argument's Id is dropped. With Ids 3 and 7, a + b gets Id 3 and b
            // + a gets Id 7, even when the times come out the same.
            return new MaintenancePlannedStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Copies just the start, end and Id into a new object. Any other state the base holds
            // is whatever its constructor sets from the two times. The return type is object, so
            // callers cast it back to this class.
            return new MaintenancePlannedStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        /// <summary>
        /// Replaces the default type-name output with one line made of the values that identify
        /// this stop.
        /// </summary>
        public override string ToString()
        {
            // Gives four space-separated parts: Id, start, end, then the enum member name from
            // StopCode. The DateTime parts follow the current culture, so the same stop prints
            // differently under other regional settings. With Id 12 the text starts with "12 " and
            // ends with " MaintenancePlanned".
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            // The value is fixed for the class and ignores all instance state, so it still names
            // the kind after a merge or a clone.
            get
            {
                return EnumStopCode.MaintenancePlanned;
            }
        }
    }

    /// <summary>
    /// Maintenance unplanned
    /// </summary>
    [DataContract]
    public class MaintenanceUnplannedStopCode : StopCodeBase
    {
        /// <summary>
        /// MaintenanceUnplannedStopCode
        /// </summary>
        public MaintenanceUnplannedStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// MaintenanceUnplannedStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public MaintenanceUnplannedStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static MaintenanceUnplannedStopCode operator +(MaintenanceUnplannedStopCode _Obj1, MaintenanceUnplannedStopCode _Obj2)
        {
            // The user-defined operator binds only when both operands are statically typed as this
            // class. For variables typed as StopCodeBase, call Add instead, which dispatches to
            // the override below.
            return (MaintenanceUnplannedStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // A MaintenancePlannedStopCode passed here fails the as-cast because it is a sibling
            // class, not a subclass. Planned and unplanned maintenance stops are therefore never
            // merged with each other.
            MaintenanceUnplannedStopCode _LocalStopCode = _OtherStopCode as MaintenanceUnplannedStopCode;
            if (_LocalStopCode == null)
            {
                // Returning null instead of throwing lets a caller try a merge and fall back to
                // keeping both stops apart.
                return null;
            }

            // Only the start times of the two stops feed the new start; their ends play no part in
            // it.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The left-hand Id survives, so folding a list with + keeps the first element's Id:
            // ((a + b) + c) carries a's Id.
            return new MaintenanceUnplannedStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Works like calling the two-argument constructor with this stop's times and then
            // setting Id. The copy and the original share an Id, so anything keyed by Id treats
            // them as the same stop.
            return new MaintenanceUnplannedStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // A stop made with the parameterless constructor takes its two times from separate
            // DateTime.Now readings. These can differ by a few ticks, yet they usually print the
            // same, because the default format stops at seconds.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            // This get-only override has no setter, so the kind of a MaintenanceUnplannedStopCode
            // cannot be changed after construction.
            get
            {
                return EnumStopCode.MaintenanceUnplanned;
            }
        }
    }

    /// <summary>
    /// Setup first piece
    /// </summary>
    [DataContract]
    public class SetupFirstPieceStopCode : StopCodeBase
    {
        /// <summary>
        /// SetupFirstPieceStopCode
        /// </summary>
        public SetupFirstPieceStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// SetupFirstPieceStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public SetupFirstPieceStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static SetupFirstPieceStopCode operator +(SetupFirstPieceStopCode _Obj1, SetupFirstPieceStopCode _Obj2)
        {
            // Both operands must share this exact static type for the operator to apply. A null
            // left side throws before Add runs.
            return (SetupFirstPieceStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // The as-operator on a null reference also gives null, so a missing argument and a
            // wrong kind both take the early return below.
            SetupFirstPieceStopCode _LocalStopCode = _OtherStopCode as SetupFirstPieceStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The merged start is computed from the two starts alone; whichever operand came first
            // in the + expression does not affect it.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // Neither operand changes, so code must keep the returned object, as in total = total
            // + next, to see the merged span.
            return new SetupFirstPieceStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone gives a separate SetupFirstPieceStopCode with the same start, end and Id; the
            // kind needs no copying because StopCode is fixed per class.
            return new SetupFirstPieceStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The four values are joined with single spaces and no labels, so parsing this text
            // back depends on the DateTime format of the current culture.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Code that branches on StopCode sees SetupFirstPiece for every instance of this
                // class, whatever its times.
                return EnumStopCode.SetupFirstPiece;
            }
        }
    }

    /// <summary>
    /// A stop of kind Custom1, built and merged the same way as the other classes in this file.
    /// DataContract marks it for data-contract serialization; no member here carries DataMember, so
    /// what gets written depends on the base class.
    /// </summary>
    [DataContract]
    public class Custom1StopCode : StopCodeBase
    {
        /// <summary>
        /// Custom1StopCode
        /// </summary>
        public Custom1StopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// Custom1StopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public Custom1StopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static Custom1StopCode operator +(Custom1StopCode _Obj1, Custom1StopCode _Obj2)
        {
            // The cast back to Custom1StopCode also accepts null, so this operator returns null
            // when the right operand is null or not a Custom1StopCode.
            return (Custom1StopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Only another Custom1StopCode passes this check; every named stop kind in the file is
            // rejected here.
            Custom1StopCode _LocalStopCode = _OtherStopCode as Custom1StopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            // With both operands the same object, each extension call receives two equal values,
            // so the merged span matches the original's.
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The merged Custom1StopCode is a new instance that carries this stop's Id, not the
            // argument's.
            return new Custom1StopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Only the start, end and Id are passed on; no further members are set on the copy
            // here.
            return new Custom1StopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // A Custom1 stop prints its enum name last, for example "5 <start> <end> Custom1".
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // This is the only member that ties the class to the Custom1 value; Add and Clone
                // rely on the runtime type, not on this property.
                return EnumStopCode.Custom1;
            }
        }
    }

    /// <summary>
    /// Waiting no job
    /// </summary>
    [DataContract]
    public class WaitingNoJobStopCode : StopCodeBase
    {
        /// <summary>
        /// WaitingNoJobStopCode
        /// </summary>
        public WaitingNoJobStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// WaitingNoJobStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public WaitingNoJobStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static WaitingNoJobStopCode operator +(WaitingNoJobStopCode _Obj1, WaitingNoJobStopCode _Obj2)
        {
            // a + b on two WaitingNoJobStopCode values yields a WaitingNoJobStopCode or null,
            // never another kind.
            return (WaitingNoJobStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // A stop of another waiting kind, such as no operator or tools, fails this cast, so
            // the waiting reasons stay separate even though they share a theme.
            WaitingNoJobStopCode _LocalStopCode = _OtherStopCode as WaitingNoJobStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The new start is derived from both operands' starts by the Min extension and stored
            // in _Max.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // Only the times and this instance's Id go into the result; nothing from the argument
            // except its times survives.
            return new WaitingNoJobStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The copy has its own object identity but the same Id, so reference comparison tells
            // them apart while Id comparison does not.
            return new WaitingNoJobStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The trailing part comes from the StopCode property, so it reads WaitingNoJob for
            // every instance of this class.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // The property is overridden and read through StopCodeBase, so base-typed code
                // learns the no-job kind without a type test.
                return EnumStopCode.WaitingNoJob;
            }
        }
    }

    /// <summary>
    /// Waiting no operator
    /// </summary>
    [DataContract]
    public class WaitingNoOperatorStopCode : StopCodeBase
    {
        /// <summary>
        /// WaitingNoOperatorStopCode
        /// </summary>
        public WaitingNoOperatorStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// WaitingNoOperatorStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public WaitingNoOperatorStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static WaitingNoOperatorStopCode operator +(WaitingNoOperatorStopCode _Obj1, WaitingNoOperatorStopCode _Obj2)
        {
            // Operator resolution is static; a WaitingNoOperatorStopCode held in a StopCodeBase
            // variable does not reach this operator.
            return (WaitingNoOperatorStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // The argument is accepted only if its runtime class is WaitingNoOperatorStopCode or
            // derives from it.
            WaitingNoOperatorStopCode _LocalStopCode = _OtherStopCode as WaitingNoOperatorStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // No ordering between the two stops is required; the extension compares the two starts
            // itself.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // Ids are not merged or compared: the result simply takes this instance's Id.
            return new WaitingNoOperatorStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Equivalent to new WaitingNoOperatorStopCode(StartDateTime, EndDateTime) with Id
            // copied; the caller receives it as object.
            return new WaitingNoOperatorStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // Id appears first, so lists of these strings sort by the text of the Id, not by time.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // The value does not depend on the constructor used, so a parameterless-built stop
                // reports the same kind.
                return EnumStopCode.WaitingNoOperator;
            }
        }
    }

    /// <summary>
    /// Waiting barstock
    /// </summary>
    [DataContract]
    public class WaitingBarstockStopCode : StopCodeBase
    {
        /// <summary>
        /// WaitingBarstockStopCode
        /// </summary>
        public WaitingBarstockStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// WaitingBarstockStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public WaitingBarstockStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static WaitingBarstockStopCode operator +(WaitingBarstockStopCode _Obj1, WaitingBarstockStopCode _Obj2)
        {
            // A failed merge inside this operator shows up only as a null result, so callers must
            // check it before using the value.
            return (WaitingBarstockStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Checking the runtime class here keeps barstock waits from being folded into any
            // other stop kind.
            WaitingBarstockStopCode _LocalStopCode = _OtherStopCode as WaitingBarstockStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // Starts and ends are handled by separate extension calls, so the new start never
            // depends on the end times.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The merged barstock stop keeps the left operand's Id; with Ids 4 and 9, 4 survives
            // when the Id 4 stop is on the left.
            return new WaitingBarstockStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // No base-class copy routine is called; the new object is built from the two times and
            // then given this stop's Id.
            return new WaitingBarstockStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The parts are separated by a single space each, so a time format that itself
            // contains spaces makes the line hard to split.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // The kind is read, never stored, by this class, so there is nothing for
                // serialization or cloning to keep in step with it.
                return EnumStopCode.WaitingBarstock;
            }
        }
    }

    /// <summary>
    /// Waiting tools
    /// </summary>
    [DataContract]
    public class WaitingToolsStopCode : StopCodeBase
    {
        /// <summary>
        /// WaitingToolsStopCode
        /// </summary>
        public WaitingToolsStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// WaitingToolsStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public WaitingToolsStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static WaitingToolsStopCode operator +(WaitingToolsStopCode _Obj1, WaitingToolsStopCode _Obj2)
        {
            // Returns null when the right operand is null or not a WaitingToolsStopCode; a null
            // left operand throws instead.
            return (WaitingToolsStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Tools waits merge only with tools waits; a WaitingOtherStopCode or a malfunction
            // stop makes Add return null.
            WaitingToolsStopCode _LocalStopCode = _OtherStopCode as WaitingToolsStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // If Min picks the earlier value, two tools waits starting at 13:10 and 12:50 give a
            // merged start of 12:50.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The result is a new WaitingToolsStopCode; the two inputs are left as they were.
            return new WaitingToolsStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // A cloned tools wait prints the same ToString text as its source, because all four
            // printed values match.
            return new WaitingToolsStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The enum member name is produced by the enum's own ToString, so renaming the member
            // changes this output.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Merging two tools waits keeps this value, since Add always builds the same
                // class.
                return EnumStopCode.WaitingTools;
            }
        }
    }

    /// <summary>
    /// WaitingOtherStopCode
    /// </summary>
    [DataContract]
    public class WaitingOtherStopCode : StopCodeBase
    {
        /// <summary>
        /// WaitingOtherStopCode
        /// </summary>
        public WaitingOtherStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// WaitingOtherStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public WaitingOtherStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static WaitingOtherStopCode operator +(WaitingOtherStopCode _Obj1, WaitingOtherStopCode _Obj2)
        {
            // Only two WaitingOtherStopCode operands reach this operator; a mix with another
            // waiting kind does not compile unless Add is called instead.
            return (WaitingOtherStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // The check keys on the concrete class, so a WaitingOtherStopCode never absorbs the
            // more specific waiting kinds.
            WaitingOtherStopCode _LocalStopCode = _OtherStopCode as WaitingOtherStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The Min and Max helpers come from the Common extensions, and only their results
            // decide the merged span.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // Because the result is newly built, a caller holding the old stops in a collection
            // must replace them with this object.
            return new WaitingOtherStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone has the same kind, times and Id; any later change to one object leaves the
            // other as it was.
            return new WaitingOtherStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // Produces text like "<Id> <start> <end> WaitingOther", using the enum name, not a
            // number.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Calling code can branch on this value instead of testing the runtime type of a
                // StopCodeBase.
                return EnumStopCode.WaitingOther;
            }
        }
    }

    /// <summary>
    /// MalfunctionBarloaderStopCode
    /// </summary>
    [DataContract]
    public class MalfunctionBarloaderStopCode : StopCodeBase
    {
        /// <summary>
        /// MalfunctionBarloaderStopCode
        /// </summary>
        public MalfunctionBarloaderStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// MalfunctionBarloaderStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public MalfunctionBarloaderStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static MalfunctionBarloaderStopCode operator +(MalfunctionBarloaderStopCode _Obj1, MalfunctionBarloaderStopCode _Obj2)
        {
            // The operator is a thin wrapper; all merge rules sit in Add, so any change belongs
            // there.
            return (MalfunctionBarloaderStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Barloader faults merge only with barloader faults; chip conveyor and other
            // malfunctions return null here.
            MalfunctionBarloaderStopCode _LocalStopCode = _OtherStopCode as MalfunctionBarloaderStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // Starting points are compared only between the two barloader stops passed in.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The left operand's Id is assigned through the object initializer after the
            // constructor has run.
            return new MalfunctionBarloaderStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The constructor runs first, and Id is then set on the new object in the object
            // initializer.
            return new MalfunctionBarloaderStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // DateTime.ToString without a format uses the culture's general pattern, so the output
            // is for display rather than for storage.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // A fixed member for this class, returned the same for every instance.
                return EnumStopCode.MalfunctionBarloader;
            }
        }
    }

    /// <summary>
    /// MalfunctionChipConveyorStopCode
    /// </summary>
    [DataContract]
    public class MalfunctionChipConveyorStopCode : StopCodeBase
    {
        /// <summary>
        /// MalfunctionChipConveyorStopCode
        /// </summary>
        public MalfunctionChipConveyorStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// MalfunctionChipConveyorStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public MalfunctionChipConveyorStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static MalfunctionChipConveyorStopCode operator +(MalfunctionChipConveyorStopCode _Obj1, MalfunctionChipConveyorStopCode _Obj2)
        {
            // The cast applies to whatever Add returns, so the operator gives back exactly what
            // Add produced: a new instance or null.
            return (MalfunctionChipConveyorStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Any StopCodeBase may be passed, but only a MalfunctionChipConveyorStopCode gets past
            // this line.
            MalfunctionChipConveyorStopCode _LocalStopCode = _OtherStopCode as MalfunctionChipConveyorStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The merged chip conveyor stop needs nothing from either operand beyond these two
            // times and the left Id.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The argument's Id is not used at all, so the merged stop can be traced back only to
            // the left operand.
            return new MalfunctionChipConveyorStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone never returns null; it always builds a fresh MalfunctionChipConveyorStopCode.
            return new MalfunctionChipConveyorStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The same four-part layout is used by every class in this file, so mixed lists print
            // uniformly.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // This kind is not affected by Add or Clone, since both build the same class.
                return EnumStopCode.MalfunctionChipConveyor;
            }
        }
    }

    /// <summary>
    /// MalfunctionOtherStopCode
    /// </summary>
    [DataContract]
    public class MalfunctionOtherStopCode : StopCodeBase
    {
        /// <summary>
        /// MalfunctionOtherStopCode
        /// </summary>
        public MalfunctionOtherStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// MalfunctionOtherStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public MalfunctionOtherStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static MalfunctionOtherStopCode operator +(MalfunctionOtherStopCode _Obj1, MalfunctionOtherStopCode _Obj2)
        {
            // a + b where either side is a more specific malfunction class cannot be written,
            // because both operand types must be MalfunctionOtherStopCode.
            return (MalfunctionOtherStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // The catch-all malfunction kind does not absorb barloader or chip conveyor stops;
            // they are rejected here.
            MalfunctionOtherStopCode _LocalStopCode = _OtherStopCode as MalfunctionOtherStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // _Max takes the Min result over both starts; the name does not match the extension it
            // comes from, but the value is the merged start.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The merged stop keeps this instance's Id, even if the argument came from a different
            // source record.
            return new MalfunctionOtherStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Copying the Id means the original and the copy carry the same identifier.
            return new MalfunctionOtherStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // Every value here is converted with its own ToString and joined with plain string
            // concatenation.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // The value reported for every MalfunctionOtherStopCode instance.
                return EnumStopCode.MalfunctionOther;
            }
        }
    }

    /// <summary>
    /// OtherWarmupStopCode
    /// </summary>
    [DataContract]
    public class OtherWarmupStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherWarmupStopCode
        /// </summary>
        public OtherWarmupStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherWarmupStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherWarmupStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherWarmupStopCode operator +(OtherWarmupStopCode _Obj1, OtherWarmupStopCode _Obj2)
        {
            // Summing two warm-up stops gives a single warm-up stop, or null if the right one is
            // null.
            return (OtherWarmupStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Warm-up stops merge only with warm-up stops; meetings and cleaning are separate
            // classes and fail this cast.
            OtherWarmupStopCode _LocalStopCode = _OtherStopCode as OtherWarmupStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // If Min picks the earlier value, warm-ups from 06:00 to 06:20 and 06:15 to 06:40
            // yield a start of 06:00.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // In that example, if Max picks the later value, the result runs from 06:00 to 06:40
            // and keeps the first stop's Id.
            return new OtherWarmupStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The parameterless constructor's current-time stamps do not apply here; the clone
            // takes this stop's times.
            return new OtherWarmupStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // Printing gives the same text as for any other stop kind, apart from the final enum
            // name.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Base-class code can read this to tell warm-ups from other stops without a type
                // check.
                return EnumStopCode.OtherWarmup;
            }
        }
    }

    /// <summary>
    /// OtherMeetingStopCode
    /// </summary>
    [DataContract]
    public class OtherMeetingStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherMeetingStopCode
        /// </summary>
        public OtherMeetingStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherMeetingStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherMeetingStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherMeetingStopCode operator +(OtherMeetingStopCode _Obj1, OtherMeetingStopCode _Obj2)
        {
            // A meeting stop summed with itself gives a new object with the same Id; the times
            // depend on what Min and Max return for equal values.
            return (OtherMeetingStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // The runtime check means that two meeting stops held as StopCodeBase can still be
            // merged through Add.
            OtherMeetingStopCode _LocalStopCode = _OtherStopCode as OtherMeetingStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // Ends do not affect this value; only the two starts reach the Min extension.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // Like the others, the result is a new OtherMeetingStopCode carrying the left Id and
            // the derived span.
            return new OtherMeetingStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone keeps the meeting's Id, start and end, and nothing else is assigned after
            // construction.
            return new OtherMeetingStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The end time comes second of the two times; with Id 8 the text has the form "8
            // <start> <end> OtherMeeting".
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Every OtherMeetingStopCode reports this same member.
                return EnumStopCode.OtherMeeting;
            }
        }
    }

    /// <summary>
    /// HolidayStopCode
    /// </summary>
    [DataContract]
    public class HolidayStopCode : StopCodeBase
    {
        /// <summary>
        /// HolidayStopCode
        /// </summary>
        public HolidayStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// HolidayStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public HolidayStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static HolidayStopCode operator +(HolidayStopCode _Obj1, HolidayStopCode _Obj2)
        {
            // The operator gives the same result as calling Add on the left holiday and casting
            // back.
            return (HolidayStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Holiday stops never merge with the other kinds, because only a HolidayStopCode
            // passes this check.
            HolidayStopCode _LocalStopCode = _OtherStopCode as HolidayStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The merged holiday starts at whichever start the Min extension returns.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The argument's Id is ignored, so merging a run of holiday stops keeps the first
            // one's Id.
            return new HolidayStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // A holiday clone carries the same interval and Id as its source.
            return new HolidayStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // Long multi-day spans print in the same layout, as start and end each use the
            // culture's date and time pattern.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Holiday is reported here for every instance of this class.
                return EnumStopCode.Holiday;
            }
        }
    }

    /// <summary>
    /// OtherCleaningStopCode
    /// </summary>
    [DataContract]
    public class OtherCleaningStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherCleaningStopCode
        /// </summary>
        public OtherCleaningStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherCleaningStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherCleaningStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherCleaningStopCode operator +(OtherCleaningStopCode _Obj1, OtherCleaningStopCode _Obj2)
        {
            // Null propagates: a null right operand yields null, and using that null as the left
            // side of a later + throws.
            return (OtherCleaningStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Cleaning merges only with cleaning; any other class makes this cast give null.
            OtherCleaningStopCode _LocalStopCode = _OtherStopCode as OtherCleaningStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // Both starts go through the Min extension; the merged start cannot come from anything
            // but these two values.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The merged cleaning stop is a distinct object, so existing references to either
            // input still see the old span.
            return new OtherCleaningStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone holds the same three values as this stop.
            return new OtherCleaningStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The enum name at the end distinguishes cleaning stops from the other kinds in a
            // shared log.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Fixed to OtherCleaning whatever the span.
                return EnumStopCode.OtherCleaning;
            }
        }
    }

    /// <summary>
    /// OtherDevelopmentStopCode
    /// </summary>
    [DataContract]
    public class OtherDevelopmentStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherDevelopmentStopCode
        /// </summary>
        public OtherDevelopmentStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherDevelopmentStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherDevelopmentStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherDevelopmentStopCode operator +(OtherDevelopmentStopCode _Obj1, OtherDevelopmentStopCode _Obj2)
        {
            // Only OtherDevelopmentStopCode operands fit this operator; for base-typed references
            // use Add.
            return (OtherDevelopmentStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // A development stop compared with a training or programming stop is rejected here, as
            // they are separate classes.
            OtherDevelopmentStopCode _LocalStopCode = _OtherStopCode as OtherDevelopmentStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The merged span comes only from the two pairs of times; no duration or gap is
            // computed.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // This stop's Id stays on the result, while the argument's Id is not kept anywhere.
            return new OtherDevelopmentStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The same constructor that callers use is called here, so any rules the base enforces
            // on the times apply to clones too.
            return new OtherDevelopmentStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The Id is converted with its own ToString before the times are appended.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Development stops report this kind through the base-typed StopCode property.
                return EnumStopCode.OtherDevelopment;
            }
        }
    }

    /// <summary>
    /// OtherTrainingStopCode
    /// </summary>
    [DataContract]
    public class OtherTrainingStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherTrainingStopCode
        /// </summary>
        public OtherTrainingStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherTrainingStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherTrainingStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherTrainingStopCode operator +(OtherTrainingStopCode _Obj1, OtherTrainingStopCode _Obj2)
        {
            // Both training stops are read but not changed; the sum is a new object or null.
            return (OtherTrainingStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Training stops fold only into training stops; any other class returns null from the
            // next line.
            OtherTrainingStopCode _LocalStopCode = _OtherStopCode as OtherTrainingStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // If Min picks the earlier value, training sessions starting at 14:00 and 13:30 merge
            // to a start of 13:30.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The result has this instance's Id and the span produced by the two extension calls.
            return new OtherTrainingStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone builds a fresh training stop rather than returning this instance.
            return new OtherTrainingStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The text ends with OtherTraining, the enum name, for every instance.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // No setter exists, so the kind stays OtherTraining for the life of the object.
                return EnumStopCode.OtherTraining;
            }
        }
    }

    /// <summary>
    /// OtherProgrammingStopCode
    /// </summary>
    [DataContract]
    public class OtherProgrammingStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherProgrammingStopCode
        /// </summary>
        public OtherProgrammingStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherProgrammingStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherProgrammingStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherProgrammingStopCode operator +(OtherProgrammingStopCode _Obj1, OtherProgrammingStopCode _Obj2)
        {
            // A failed merge returns null, so callers should test before the result is used again.
            return (OtherProgrammingStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Programming stops merge only with their own class; this cast filters out every other
            // kind.
            OtherProgrammingStopCode _LocalStopCode = _OtherStopCode as OtherProgrammingStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // The starts are compared only through the extension; the order of the two operands
            // does not change which start is chosen.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The new programming stop keeps the left Id, so a + b and b + a differ only in Id.
            return new OtherProgrammingStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The Id, start and end are shared with the copy; the result must be cast from object.
            return new OtherProgrammingStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // The fourth part names the kind, so identical times and Ids on different classes
            // still print differently.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Reported for all OtherProgrammingStopCode instances regardless of construction
                // path.
                return EnumStopCode.OtherProgramming;
            }
        }
    }

    /// <summary>
    /// OtherPartialShiftStopCode
    /// </summary>
    [DataContract]
    public class OtherPartialShiftStopCode : StopCodeBase
    {
        /// <summary>
        /// OtherPartialShiftStopCode
        /// </summary>
        public OtherPartialShiftStopCode() : this( DateTime.Now, DateTime.Now ) { }

        /// <summary>
        /// OtherPartialShiftStopCode
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        public OtherPartialShiftStopCode(DateTime _StartDateTime, DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }

        /// <summary>
        /// +
        /// </summary>
        /// <param name="_Obj1"></param>
        /// <param name="_Obj2"></param>
        /// <returns></returns>
        public static OtherPartialShiftStopCode operator +(OtherPartialShiftStopCode _Obj1, OtherPartialShiftStopCode _Obj2)
        {
            // The last class in the file uses the same wrapper: the result of Add, cast back, with
            // null passed through.
            return (OtherPartialShiftStopCode)_Obj1.Add(_Obj2);
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            // Partial-shift stops combine only with partial-shift stops; anything else is turned
            // away here.
            OtherPartialShiftStopCode _LocalStopCode = _OtherStopCode as OtherPartialShiftStopCode;
            if (_LocalStopCode == null)
            {
                return null;
            }

            // If Max picks the later value, partial shifts ending at 17:00 and 18:30 give a merged
            // end of 18:30 on the next line.
            DateTime _Max = StartDateTime.Min(_LocalStopCode.StartDateTime);
            DateTime _Min = EndDateTime.Max(_LocalStopCode.EndDateTime);

            // The merged partial shift keeps this instance's Id; the argument's Id is discarded.
            return new OtherPartialShiftStopCode(_Max, _Min) { Id = Id };
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone reproduces the span and Id, so its ToString text matches the original's.
            return new OtherPartialShiftStopCode(StartDateTime, EndDateTime) { Id = Id };
        }

        public override string ToString()
        {
            // A partial shift prints with OtherPartialShift as its final part.
            return Id.ToString() + @" " +
                   StartDateTime.ToString() + @" " + EndDateTime.ToString() + @" " +
                   this.StopCode.ToString();
        }

        /// <summary>
        /// STOPCODE
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                // Fixed member returned by every OtherPartialShiftStopCode.
                return EnumStopCode.OtherPartialShift;
            }
        }
    }
}
