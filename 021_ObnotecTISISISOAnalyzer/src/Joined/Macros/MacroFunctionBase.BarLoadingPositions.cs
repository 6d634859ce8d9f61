using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    // Names src/Macros/MacroFunctionBase.PositionsAndZGeometry.cs (bar loading, counterspindle and guide bush
    // positions) calls that the base does not declare. They read numbered machine values
    // (commands, programmed values, parameters, variables) the project has no store for, so each
    // throws NotSupportedException saying its target is not determined.
    public abstract partial class MacroFunctionBase
    {
        private double GetDouble(ValueType _Type, int _Number, int _SecondNumber = 0, double coef = 1)
        {
            throw new NotSupportedException("The target of GetDouble is not determined.");
        }

        private string GetStr(ValueType _Type, int _Number, int _SecondNumber = 0, double coef = 1)
        {
            throw new NotSupportedException("The target of GetStr is not determined.");
        }

        /// <summary>Coefficient the part applies to its A-scaled values.</summary>
        private double A
        {
            get { throw new NotSupportedException("The target of the coefficient A is not determined."); }
        }

        /// <summary>Coefficient the part applies to its C-scaled values.</summary>
        private double C
        {
            get { throw new NotSupportedException("The target of the coefficient C is not determined."); }
        }

        private MacroMachineSettings machine
        {
            get { throw new NotSupportedException("The target of machine is not determined."); }
        }

        private double MaxiPositionZ1()
        {
            throw new NotSupportedException("The target of MaxiPositionZ1 is not determined.");
        }

        private double OpeningDistanceAvailable(double _Diameter, double _Position)
        {
            throw new NotSupportedException("The target of OpeningDistanceAvailable is not determined.");
        }

        private object GetDDL(EnumNumericMachineParameter _Parameter)
        {
            throw new NotSupportedException("The target of GetDDL is not determined.");
        }

        private ToolInformation GetToolInformationCurrent(int _Turret, int _Indexation)
        {
            throw new NotSupportedException("The target of GetToolInformationCurrent(int, int) is not determined.");
        }

        private ToolInformation GetToolInformationCurrent(EnumSpindleLocation _Location, bool useCurrentMainSpindle)
        {
            throw new NotSupportedException("The target of GetToolInformationCurrent(EnumSpindleLocation, bool) is not determined.");
        }

        private double GetGeometryDPOS(ToolInformation _Tool, string _Wear)
        {
            throw new NotSupportedException("The target of GetGeometryDPOS is not determined.");
        }

        /// <summary>Kinds of numbered machine value the part reads.</summary>
        private enum ValueType
        {
            Command,
            Prog,
            Parameter,
            Variable
        }

        private enum SpindlePosition
        {
            Internal
        }

        private enum EnumNumericMachineParameter
        {
            E_Y_C
        }

        private enum EnumSpindleLocation
        {
            MainSpindle,
            CounterSpindle
        }

        /// <summary>Machine settings the bar loading reads.</summary>
        private sealed class MacroMachineSettings
        {
            internal SpindlePosition E_Master_B { get; set; }
        }

        private static class MachineDataProvider
        {
            internal static EnumUnit GetDDLUnit(object _DDL)
            {
                throw new NotSupportedException("The target of MachineDataProvider.GetDDLUnit is not determined.");
            }
        }

        /// <summary>Unit factors and the tool offset encoding the part reads.</summary>
        private static class DNCFunctions
        {
            internal static double MILLIMETER
            {
                get { throw new NotSupportedException("The value of DNCFunctions.MILLIMETER is not determined."); }
            }

            internal static double INCH
            {
                get { throw new NotSupportedException("The value of DNCFunctions.INCH is not determined."); }
            }

            internal static int OFFDEC
            {
                get { throw new NotSupportedException("The value of DNCFunctions.OFFDEC is not determined."); }
            }
        }

        private static class WorkDefinition
        {
            internal static double External
            {
                get { throw new NotSupportedException("The value of WorkDefinition.External is not determined."); }
            }
        }
    }
}
