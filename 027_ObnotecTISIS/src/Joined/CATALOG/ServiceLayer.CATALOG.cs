// The older service layer the tools view's first part is written against (Service.Right,
// Service.Machine): each service stands for the program's own member holding the same state.
using System;

namespace Obnotec.TISIS.Service
{
    /// <summary>The rights service: application options as the static RightManager grants them.</summary>
    public static class Right
    {
        /// <summary>The current rights state (the RightManager's instance access).</summary>
        public static Obnotec.TISIS.Right.RightManagerAccess CurrentState
        {
            get { return Obnotec.TISIS.Right.RightManager.Instance; }
        }

        public static class RightService
        {
            /// <summary>The option is granted in the given rights state (<see cref="Obnotec.TISIS.Right.RightManager.GetApplicationOption"/>).</summary>
            public static bool HasRightForOption(Obnotec.TISIS.Right.RightManagerAccess _State, Obnotec.TISIS.Right.EnumApplicationOption _Option)
            {
                return Obnotec.TISIS.Right.RightManager.GetApplicationOption(_Option);
            }
        }
    }

    /// <summary>The machine service: the turning state of the machine the tools view is shown for.</summary>
    public static class Machine
    {
        public static class MachineService
        {
            private static MachineLogic.EnumMachineLogicTurningState s_MachineTurningState = MachineLogic.EnumMachineLogicTurningState.TURNING_IDLE;

            /// <summary>Raised when the turning state changes.</summary>
            public static event EventHandler MachineTurningStateChanged;

            /// <summary>The turning state the machine communication reports (idle until it reports one).</summary>
            public static MachineLogic.EnumMachineLogicTurningState MachineTurningState
            {
                get { return s_MachineTurningState; }
                set
                {
                    s_MachineTurningState = value;
                    MachineTurningStateChanged?.Invoke(null, EventArgs.Empty);
                }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The machine logic states the tools view reads.</summary>
    public static class MachineLogic
    {
        public enum EnumMachineLogicTurningState
        {
            TURNING_IDLE,
            TURNING_COUPLED_MEMBER,
            TURNING_MOVING,
            TURNING_PROGRAM_FOLLOWING
        }
    }
}
