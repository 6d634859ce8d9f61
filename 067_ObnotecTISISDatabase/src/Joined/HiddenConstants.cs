// Stand-ins for the product's hidden strings, literals, settings and key (ISOLiterals,
// StringDefOfTISISIntern, Localization.Default, Settings, SigningAndVerification.SecretKey,
// Properties.Resources, EvoDecoConstants, Resx), whose values are not in the source. They keep the callers'
// names and refuse every read: no values, no key.
using System;

namespace Obnotec.TISIS.Database
{
    internal static class HiddenValue
    {
        internal static NotSupportedException NotAvailable(string _Holder)
        {
            return new NotSupportedException(_Holder + ": the value is not available.");
        }
    }

    internal static class ISOLiterals
    {
        internal static string MachineCorrectionFilename => throw HiddenValue.NotAvailable(nameof(ISOLiterals));

        internal static int MachineCorrectionMaxNumberLoad => throw HiddenValue.NotAvailable(nameof(ISOLiterals));

        internal static int MachineCorrectionWaitInMsLoad => throw HiddenValue.NotAvailable(nameof(ISOLiterals));

        internal static string MachineOptionEmptySignature => throw HiddenValue.NotAvailable(nameof(ISOLiterals));
    }

    internal static class StringDefOfTISISIntern
    {
        internal static string EVTLOG_GG_ONLYTEXT_ERROROCCURS => throw HiddenValue.NotAvailable(nameof(StringDefOfTISISIntern));

        internal static string EVTLOG_GG_ONLYTEXT_INFO => throw HiddenValue.NotAvailable(nameof(StringDefOfTISISIntern));
    }

    internal static class SigningAndVerification
    {
        /// <summary>Name of the embedded public key resource; not in the source.</summary>
        internal static string SecretKey => throw HiddenValue.NotAvailable(nameof(SigningAndVerification));
    }

    internal sealed class Settings
    {
        internal static Settings Default { get; } = new Settings();

        internal bool Application_Machine_Correction_WatcherEnabled => throw HiddenValue.NotAvailable(nameof(Settings));

        internal bool Watcher_IncludeSubDirectories => throw HiddenValue.NotAvailable(nameof(Settings));

        internal string Application_Machine_Correction_Backup => throw HiddenValue.NotAvailable(nameof(Settings));

        internal string Application_Machine_Correction_Certificate_HashAlgorithm => throw HiddenValue.NotAvailable(nameof(Settings));
    }
}

namespace Obnotec.TISIS.Database.Properties
{
    internal static class Resources
    {
        private static string Hidden => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("Properties.Resources");

        // Names of the part-variable tables' entries (EvoDeco rules).
        internal static string CaracteristicasObligatorias => Hidden;
        internal static string CaracteristicasOpcionales => Hidden;
        internal static string FuncionMachihnaOpcional => Hidden;
        internal static string FuncionOpcional => Hidden;
        internal static string FuncionesTermostato10 => Hidden;
        internal static string Funciones_de_torneado_segun_geometria => Hidden;
        internal static string IconosEstado => Hidden;
        internal static string IconosGraficasCamara => Hidden;
        internal static string IconosProgramacion => Hidden;
        internal static string IconosRelacionados => Hidden;
        internal static string OpcionalFuncionGeneral => Hidden;
        internal static string UnidadesAngular => Hidden;
        internal static string UnidadesDecimales => Hidden;
        internal static string UnidadesTiempo => Hidden;
    }
}

namespace Obnotec.TISIS.Database.PartVariableRules
{
    internal static class EvoDecoConstants
    {
        internal static class Tablas
        {
            internal static string TablaCaracteristicas => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("EvoDecoConstants.Tablas");
            internal static string UnidadesMedida => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("EvoDecoConstants.Tablas");
            internal static string CategoriaIconosUso => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("EvoDecoConstants.Tablas");
        }
    }

    internal static class Resx
    {
        internal static string ErrorMaximalValueOfSpindleSpeedHasBeenReached => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("Resx");
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static class Default
    {
        internal static string EXP_EVTLOG_PhysicalMachineDescriptionParseErrorNoBackup => throw Obnotec.TISIS.Database.HiddenValue.NotAvailable("Localization.Default");
    }
}
