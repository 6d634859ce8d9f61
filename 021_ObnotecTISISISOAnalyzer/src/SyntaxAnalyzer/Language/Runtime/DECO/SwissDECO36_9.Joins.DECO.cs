// Names SwissDECO36_9.cs uses that exist nowhere else. The codes its tables register the functions under and the
// parameter letters its decoders read (the Label... members of the cycles and M functions) are not in the source and
// do not match the cycles' own parameter keys, so reading one throws, like the other hidden readers. The M functions
// its table creates are classes named nowhere: what they do is not determined, so creating one throws.
using System;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9
{
    /// <summary>Kinds of program variable the dialect sets at start.</summary>
    internal enum EnumVariableKind
    {
        /// <summary>A variable that keeps its value from one program to the next.</summary>
        Persistent,
    }

    internal static class SwissDECO36_9Names
    {
        extension(VariableSettings _Variables)
        {
            /// <summary>Sets a program variable known by its name (<see cref="VariableSettings.NamedVariables"/>); a later value replaces an earlier one.</summary>
            internal void Set(EnumVariableKind _Kind, string _Name, double _Value)
            {
                _Variables.NamedVariables[_Name] = new VariableValue(_Name, _Value);
            }
        }

    }

    /// <summary>Codes and parameter letters of G900_ChannelBackSpindle_InitializationProgram the dialect reads (not available).</summary>
    internal static class G900_ChannelBackSpindle_InitializationProgramLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G900_ChannelBackSpindle_InitializationProgram)
        {
            internal static string Label { get { throw NotDetermined("G900_ChannelBackSpindle_InitializationProgram.Label"); } }
        }

    }

    /// <summary>Codes and parameter letters of G902_SwissDECO_CheckOperationSensor the dialect reads (not available).</summary>
    internal static class G902_SwissDECO_CheckOperationSensorLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G902_SwissDECO_CheckOperationSensor)
        {
            internal static string Label { get { throw NotDetermined("G902_SwissDECO_CheckOperationSensor.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G902_SwissDECO_CheckOperationSensor.LabelParameter"); } }
        }

    }

    /// <summary>Codes and parameter letters of G903_SwissDECO_ToolIndexing the dialect reads (not available).</summary>
    internal static class G903_SwissDECO_ToolIndexingLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G903_SwissDECO_ToolIndexing)
        {
            internal static string Label { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameter"); } }
            internal static string LabelParameterA { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameterA"); } }
            internal static string LabelParameterB { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameterB"); } }
            internal static string LabelParameterT { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameterT"); } }
            internal static string LabelParameterW { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameterW"); } }
            internal static string LabelParameterY { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameterY"); } }
            internal static string LabelParameterZ { get { throw NotDetermined("G903_SwissDECO_ToolIndexing.LabelParameterZ"); } }
        }

    }

    /// <summary>Codes and parameter letters of G905_ToolIndexingOnTurret the dialect reads (not available).</summary>
    internal static class G905_ToolIndexingOnTurretLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G905_ToolIndexingOnTurret)
        {
            internal static string Label { get { throw NotDetermined("G905_ToolIndexingOnTurret.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameter"); } }
            internal static string LabelParameterA { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterA"); } }
            internal static string LabelParameterH { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterH"); } }
            internal static string LabelParameterK { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterK"); } }
            internal static string LabelParameterV { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterV"); } }
            internal static string LabelParameterX { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterX"); } }
            internal static string LabelParameterY { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterY"); } }
            internal static string LabelParameterZ { get { throw NotDetermined("G905_ToolIndexingOnTurret.LabelParameterZ"); } }
        }

    }

    /// <summary>Codes and parameter letters of G908_SwissDECO_CoolantManagement the dialect reads (not available).</summary>
    internal static class G908_SwissDECO_CoolantManagementLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G908_SwissDECO_CoolantManagement)
        {
            internal static string Label { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameter"); } }
            internal static string LabelParameterP1 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP1"); } }
            internal static string LabelParameterP10 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP10"); } }
            internal static string LabelParameterP11 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP11"); } }
            internal static string LabelParameterP12 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP12"); } }
            internal static string LabelParameterP13 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP13"); } }
            internal static string LabelParameterP14 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP14"); } }
            internal static string LabelParameterP15 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP15"); } }
            internal static string LabelParameterP16 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP16"); } }
            internal static string LabelParameterP17 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP17"); } }
            internal static string LabelParameterP18 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP18"); } }
            internal static string LabelParameterP2 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP2"); } }
            internal static string LabelParameterP3 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP3"); } }
            internal static string LabelParameterP4 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP4"); } }
            internal static string LabelParameterP5 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP5"); } }
            internal static string LabelParameterP6 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP6"); } }
            internal static string LabelParameterP7 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP7"); } }
            internal static string LabelParameterP8 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP8"); } }
            internal static string LabelParameterP9 { get { throw NotDetermined("G908_SwissDECO_CoolantManagement.LabelParameterP9"); } }
        }

    }

    /// <summary>Codes and parameter letters of G919_ConditionalExtractionPart the dialect reads (not available).</summary>
    internal static class G919_ConditionalExtractionPartLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G919_ConditionalExtractionPart)
        {
            internal static string Label { get { throw NotDetermined("G919_ConditionalExtractionPart.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G919_ConditionalExtractionPart.LabelParameter"); } }
            internal static string LabelParameterP1 { get { throw NotDetermined("G919_ConditionalExtractionPart.LabelParameterP1"); } }
        }

    }

    /// <summary>Codes and parameter letters of G920_SwissDECO_AxesUsing the dialect reads (not available).</summary>
    internal static class G920_SwissDECO_AxesUsingLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G920_SwissDECO_AxesUsing)
        {
            internal static string CodeD10 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.CodeD10"); } }
            internal static string CodeT10 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.CodeT10"); } }
            internal static string CodeT10Option { get { throw NotDetermined("G920_SwissDECO_AxesUsing.CodeT10Option"); } }
            internal static string ErrorUnsupportedParametersUnderD10 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.ErrorUnsupportedParametersUnderD10"); } }
            internal static string Label { get { throw NotDetermined("G920_SwissDECO_AxesUsing.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameter"); } }
            internal static string LabelParameterP1 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameterP1"); } }
            internal static string LabelParameterP2 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameterP2"); } }
            internal static string LabelParameterP3 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameterP3"); } }
            internal static string LabelParameterP4 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameterP4"); } }
            internal static string LabelParameterP5 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameterP5"); } }
            internal static string LabelParameterP6 { get { throw NotDetermined("G920_SwissDECO_AxesUsing.LabelParameterP6"); } }
        }

    }

    /// <summary>Codes and parameter letters of G923_SwissDECO_PartManipulatorManagement the dialect reads (not available).</summary>
    internal static class G923_SwissDECO_PartManipulatorManagementLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G923_SwissDECO_PartManipulatorManagement)
        {
            internal static string Label { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.Label"); } }
            internal static string LabelParameterP1 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP1"); } }
            internal static string LabelParameterP10 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP10"); } }
            internal static string LabelParameterP11 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP11"); } }
            internal static string LabelParameterP13 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP13"); } }
            internal static string LabelParameterP14 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP14"); } }
            internal static string LabelParameterP15 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP15"); } }
            internal static string LabelParameterP16 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP16"); } }
            internal static string LabelParameterP17 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP17"); } }
            internal static string LabelParameterP2 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP2"); } }
            internal static string LabelParameterP3 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP3"); } }
            internal static string LabelParameterP4 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP4"); } }
            internal static string LabelParameterP5 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP5"); } }
            internal static string LabelParameterP7 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP7"); } }
            internal static string LabelParameterP8 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP8"); } }
            internal static string LabelParameterP9 { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterP9"); } }
            internal static string LabelParameterUMinus { get { throw NotDetermined("G923_SwissDECO_PartManipulatorManagement.LabelParameterUMinus"); } }
        }

    }

    /// <summary>Codes and parameter letters of G924_TakenPart the dialect reads (not available).</summary>
    internal static class G924_TakenPartLabels
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G924_TakenPart)
        {
            internal static string Label { get { throw NotDetermined("G924_TakenPart.Label"); } }
            internal static string LabelParameter { get { throw NotDetermined("G924_TakenPart.LabelParameter"); } }
            internal static string LabelParameterZ { get { throw NotDetermined("G924_TakenPart.LabelParameterZ"); } }
        }

    }

    /// <summary>M function of the dialect's table: class named nowhere, creating one throws.</summary>
    public sealed class M8334 : DecoUndeterminedFunction
    {
        internal static string Label { get { throw new NotSupportedException("M8334.Label is not available."); } }
    }

    /// <summary>M function of the dialect's table: class named nowhere, creating one throws.</summary>
    public sealed class M8341 : DecoUndeterminedFunction
    {
        internal static string Label { get { throw new NotSupportedException("M8341.Label is not available."); } }
    }

    /// <summary>Code of an M function the table registers with another class's instance.</summary>
    internal static class M11056
    {
        internal static string Label { get { throw new NotSupportedException("M11056.Label is not available."); } }
    }

    /// <summary>M function of the dialect's table: class named nowhere, creating one throws.</summary>
    public sealed class M11079 : DecoUndeterminedFunction
    {
        internal static string Label { get { throw new NotSupportedException("M11079.Label is not available."); } }
    }

    /// <summary>Code of an M function the table registers with another class's instance.</summary>
    internal static class M11086
    {
        internal static string Label { get { throw new NotSupportedException("M11086.Label is not available."); } }
    }

    /// <summary>M function of the dialect's table: class named nowhere, creating one throws.</summary>
    public sealed class M11147 : DecoUndeterminedFunction
    {
        internal static string Label { get { throw new NotSupportedException("M11147.Label is not available."); } }
    }

    /// <summary>Code of an M function the table registers with another class's instance.</summary>
    internal static class M11154
    {
        internal static string Label { get { throw new NotSupportedException("M11154.Label is not available."); } }
    }

    /// <summary>Code of an M function the table registers with another class's instance.</summary>
    internal static class M11161
    {
        internal static string Label { get { throw new NotSupportedException("M11161.Label is not available."); } }
    }

    /// <summary>Code of an M function the table registers with another class's instance.</summary>
    internal static class M11179
    {
        internal static string Label { get { throw new NotSupportedException("M11179.Label is not available."); } }
    }

    /// <summary>Code of an M function the table registers with another class's instance.</summary>
    internal static class M11197
    {
        internal static string Label { get { throw new NotSupportedException("M11197.Label is not available."); } }
    }

    /// <summary>M function of the dialect's table: class named nowhere, creating one throws.</summary>
    public sealed class M12238 : DecoUndeterminedFunction
    {
        internal static string Label { get { throw new NotSupportedException("M12238.Label is not available."); } }
    }

    /// <summary>M function of the dialect's table: class named nowhere, creating one throws.</summary>
    public sealed class M12597 : DecoUndeterminedFunction
    {
        internal static string Label { get { throw new NotSupportedException("M12597.Label is not available."); } }
    }

}
