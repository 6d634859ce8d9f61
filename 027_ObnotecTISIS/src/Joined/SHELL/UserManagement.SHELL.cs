// The role edition window takes the full rights table for a new role from UserManagement, and the
// domain group editor reports a failed selection to Telemetry before rethrowing it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Controls.UserRights
{
    internal static class UserManagement
    {
        /// <summary>Every right with the status a new role gives it (the table the Role constructor builds).</summary>
        public static Dictionary<UserRightsEnum, RightStatusEnum> GetAllRoles()
        {
            return new Role().Rights;
        }
    }

    /// <summary>Records exceptions of the user-rights editors in the application trace.</summary>
    internal sealed class Telemetry
    {
        private static readonly Telemetry s_Instance = new Telemetry();

        private Telemetry()
        {
        }

        public static Telemetry Instance
        {
            get { return s_Instance; }
        }

        public void TrackException(Exception _Exception)
        {
            Trace.TraceError(_Exception == null ? "null exception" : _Exception.ToString());
        }
    }
}
