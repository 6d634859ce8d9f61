using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// gets a value indicating to what event the parused program has to be linked.
    /// </summary>
    public enum EnumSuccessionEvent
    {
        /// <summary>
        /// Represent NothingOrDefault(for compatibility reason)
        /// </summary>
        Default,

        /// <summary>
        ///gets a value indicating to what event the parused program has to be linked.
        /// </summary>
        StopEndCycle,

        /// <summary>
        /// End bar is used to show if the paused programm will change when the part counting achieved the n to continue the part 
        /// when the total parts are not achieved and to change the tools for the job when the total part are achivied.
        /// </summary>
        EndBar,

        /// <summary>
        /// Prepare End Production is used to show if the paused programm will change when the MaterialHandler is in a state 
        /// to finish to produce without reloading material.
        /// </summary>
        PrepareEndProduction,

        /// <summary>
        /// End Production is used to show if the paused programm will change when the MaterialHandler is in a state 
        /// allowing the user to change the material or doing nothing or going to deep sleep.
        /// </summary>
        EndProduction,

        /// <summary>
        /// End With Material is used to show if the paused programm will change when the MaterialHandler is in a state 
        /// to continue to product 
        /// </summary>
        WithMaterial,

        /// <summary>
        /// End Without Material is used to show if the paused programm will change when the MaterialHandler is in a state 
        /// to stop producting because no more material is available
        /// </summary>
        WithoutMaterial,
        /// <summary>
        /// Represent the EndPartCounting has to be checked to display the next program when no more ToDo 
        /// must be done on this part.
        /// </summary>
        EndPartCounting,
        /// <summary>
        /// Represent the EndPartCounting has to be checked to display the next program when no more ToDo 
        /// must be done on this part.
        /// </summary>
        EndPartCoountingAndStopEndCycle,

        /// <summary>
        /// Represent the reset of the machine when in normal green light production.
        /// </summary>
        ResetDuringWithoutMaterial,

        /// <summary>
        /// Represent the machine is configured without it. 
        /// </summary>
        WithoutGuidebush,

        /// <summary>
        /// Represent what ever the user wants. It is linked to a precise succession desive. The user can get counters on the avr loaded 
        /// and also server relayed avr counters.
        /// </summary>
        UserSocket,

        /// <summary>
        /// A condition Iso has been defined by a customer to be used here. For the time being the only condition Iso available is time between 2 2 succession.
        /// But in a near future, this type of succession desive well be inclreased to meet spesifics customers requirmentns.
        /// </summary>
        ConditionIso,

        /// <summary>
        /// The succession event is function of a matrix PP/SP how a succession desive file sent to the machine that is told by the ToolCatalog file
        /// on what events all succession events are linked to. The value is corresponding to a spesific AVR Block as a ID for realtime debug purpouse
        /// of the succession events.
        /// </summary>
        StartAtBlock,

        /// <summary>
        /// Number of axes of a channel (channels 0 to 13), as the succession-event rules of the DECO,
        /// EvoDeco and MultiSwiss machines name it.
        /// </summary>
        Channel0NumberOfAxes,
        Channel1NumberOfAxes,
        Channel2NumberOfAxes,
        Channel3NumberOfAxes,
        Channel4NumberOfAxes,
        Channel5NumberOfAxes,
        Channel6NumberOfAxes,
        Channel7NumberOfAxes,
        Channel8NumberOfAxes,
        Channel9NumberOfAxes,
        Channel10NumberOfAxes,
        Channel11NumberOfAxes,
        Channel12NumberOfAxes,
        Channel13NumberOfAxes,
        WorkpieceFinished,
        None,
        /// <summary>The event of a link leaving the succession graph's start node.</summary>
        Validated = None + 1
    }

    /// <summary>
    /// a class used to convert the sccession event enumerer to a string and vice-versa.
    /// </summary>
    public static class EnumSuccessionEventConverter
    {
        /// <summary>
        /// Gets a friendly name for a succession event
        /// </summary>
        /// <param name="_SuccessionEvent">SuccessionEvent from which to get a friendly name</param>
        /// <returns>The friendly name of the input succession event</returns>
        public static String GetSuccessionEventLocalisedName(EnumSuccessionEvent _SuccessionEvent)
        {
            // Any value outside the declared members returns null, so callers must handle a
            // missing name.
            switch (_SuccessionEvent)
            {
                case EnumSuccessionEvent.Default:
                    return LibPartDataResources.SuccessionDefault;
                case EnumSuccessionEvent.StopEndCycle:
                    return LibPartDataResources.SuccessionStopEndCycle;
                case EnumSuccessionEvent.EndBar:
                    return LibPartDataResources.SuccessionEndBar;
                case EnumSuccessionEvent.PrepareEndProduction:
                    return LibPartDataResources.SuccessionPrepareEndProduction;
                case EnumSuccessionEvent.EndProduction:
                    return LibPartDataResources.SuccessionEndProduction;
                case EnumSuccessionEvent.WithMaterial:
                    return LibPartDataResources.SuccessionWithMaterial;
                case EnumSuccessionEvent.WithoutMaterial:
                    return LibPartDataResources.SuccessionWithoutMaterial;
                case EnumSuccessionEvent.EndPartCounting:
                    return LibPartDataResources.SuccessionEndPartCounting;
                case EnumSuccessionEvent.EndPartCoountingAndStopEndCycle:
                    return LibPartDataResources.SuccessionEndPartCoountingAndStopEndCycle;
                case EnumSuccessionEvent.ResetDuringWithoutMaterial:
                    return LibPartDataResources.SuccessionResetDuringWithoutMaterial;
                case EnumSuccessionEvent.WithoutGuidebush:
                    return LibPartDataResources.SuccessionWithoutGuidebush;
                case EnumSuccessionEvent.UserSocket:
                    return LibPartDataResources.SuccessionUserSocket;
                case EnumSuccessionEvent.ConditionIso:
                    return LibPartDataResources.SuccessionConditionIso;
                case EnumSuccessionEvent.StartAtBlock:
                    return LibPartDataResources.SuccessionStartAtBlock;
                default:
                    return null;
            }

        }

        /// <summary>
        /// Returns an unique Id for the succession events
        /// </summary>
        /// <param name="_SuccessionEvent"></param>
        /// <returns>The invalid id if _SuccessionEvent is invalid.</returns>
        public static Int32 GetSuccessionEventId(EnumSuccessionEvent _SuccessionEvent)
        {
            // Every declared event maps to its own resource id; any undeclared value falls back to
            // InvalidOperationMachineMode.
            switch (_SuccessionEvent)
            {
                case EnumSuccessionEvent.Default:
                    return LibPartDataResources.CompatibilityDefaultId;
                case EnumSuccessionEvent.StopEndCycle:
                    return LibPartDataResources.SuccessionStopEndCycleId;
                case EnumSuccessionEvent.EndBar:
                    return LibPartDataResources.SuccessionEndBarId;
                case EnumSuccessionEvent.PrepareEndProduction:
                    return LibPartDataResources.SuccessionPrepareEndProductionId;
                case EnumSuccessionEvent.EndProduction:
                    return LibPartDataResources.SuccessionEndProductionId;
                case EnumSuccessionEvent.WithMaterial:
                    return LibPartDataResources.SuccessionWithMaterialId;
                case EnumSuccessionEvent.WithoutMaterial:
                    return LibPartDataResources.SuccessionWithoutMaterialId;
                case EnumSuccessionEvent.EndPartCounting:
                    return LibPartDataResources.SuccessionEndPartCountingId;
                case EnumSuccessionEvent.EndPartCoountingAndStopEndCycle:
                    return LibPartDataResources.SuccessionEndPartCoountingAndStopEndCycleId;
                case EnumSuccessionEvent.WithoutGuidebush:
                    return LibPartDataResources.SuccessionWithoutGuidebushId;
                case EnumSuccessionEvent.ResetDuringWithoutMaterial:
                    return LibPartDataResources.SuccessionResetDuringWithoutMaterialId;
                case EnumSuccessionEvent.UserSocket:
                    return LibPartDataResources.SuccessionUserSocketId;
                case EnumSuccessionEvent.ConditionIso:
                    return LibPartDataResources.SuccessionConditionIsoId;
                case EnumSuccessionEvent.StartAtBlock:
                    return LibPartDataResources.SuccessionStartAtBlockId;
                default:
                    // The invalid id shares the value used for an invalid machine mode, which is
                    // what GetSuccessionEventShortName compares against.
                    return LibPartDataResources.InvalidOperationMachineMode;
            }
        }

        /// <summary>
        /// The short name is the event id written as text, or the empty resource string when the id
        /// is at or below the invalid value.
        /// </summary>
        public static String GetSuccessionEventShortName(EnumSuccessionEvent _SuccessionEvent)
        {
            Int32 _SuccessionEventId = GetSuccessionEventId(_SuccessionEvent);

            // The check uses at-or-below rather than equality, so any id not above the invalid
            // value also produces the empty name.
            if (_SuccessionEventId <= LibPartDataResources.InvalidOperationMachineMode)
                return LibPartDataResources.EmptyString;

            return _SuccessionEventId.ToString();
        }


    }
}
