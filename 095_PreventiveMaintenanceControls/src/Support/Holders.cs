using System;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace Support
{
    /// <summary>
    /// Localized text of a key (allowing the key itself when untranslated, as the flag says).
    /// </summary>
    internal static class XamlReader
    {
        internal static string Invoke(string _Key, bool _AllowNotTranslated)
        {
            return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }

    /// <summary>
    /// Whether the operation takes part in the counts: it is active.
    /// </summary>
    internal static class OperationPredicates
    {
        internal static bool Call(OperationBase _Operation)
        {
            return _Operation.IsActive;
        }
    }

    /// <summary>
    /// Whether the operation is due: the machine holds it in alarm.
    /// </summary>
    internal static class ListSorter
    {
        internal static bool Call(OperationBase _Operation)
        {
            return _Operation.IsInAlarm;
        }
    }

    /// <summary>
    /// Time elapsed since the operation was last done.
    /// </summary>
    internal static class InstanceHolder17
    {
        internal static int Call(OperationBase _Operation)
        {
            return _Operation.CurrentTime;
        }
    }

    /// <summary>
    /// Period of the operation, in the unit of its elapsed time.
    /// </summary>
    internal static class ScrollMetrics
    {
        internal static short Call(OperationBase _Operation)
        {
            return _Operation.PeriodTime;
        }
    }

    /// <summary>
    /// A ratio rounded to whole percents (0.8449 gives 0.84).
    /// </summary>
    internal static class Percentages
    {
        internal static double Invoke(double _Ratio)
        {
            return Math.Round(_Ratio, 2);
        }
    }
}
