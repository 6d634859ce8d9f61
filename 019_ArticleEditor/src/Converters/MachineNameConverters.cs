using System;
using System.Globalization;
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Common.Converters
{
    /// <summary>
    /// The editor's copy of 060's converter, which 060 leaves out (its names come from naming
    /// helpers and machine subtypes of another product line that exist nowhere), with the one
    /// member the editor calls: the name of a machine subtype is the subtype's own name; any other
    /// value gives an empty string.
    /// </summary>
    public class MachineSubtypeToMachineNameConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is EnumMachineSubtype)
                return _Value.ToString();
            return "";
        }
    }

    /// <summary>
    /// The name of a machine (or of a machine type) for the machine list: the name of its DNCLib
    /// machine type; any other value gives an empty string.
    /// </summary>
    public class MachineTypeToMachineNameConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is IMachine machine)
                return machine.DncLibMachineType.ToString();
            if (_Value is EnumMachineType)
                return _Value.ToString();
            return "";
        }
    }
}
