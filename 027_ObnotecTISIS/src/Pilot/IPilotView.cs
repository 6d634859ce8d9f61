/*
 * Extends IView with launcher images, an activity category, a keyboard view and a flag for showing
 * it, an integer badge and an array of allowed CNC read modes.
 */
using System.Windows;
using System.Windows.Media;

namespace Obnotec.TISIS.Pilot
{
    public enum EnumPilotViewActivity
    {
        Programming = 0,
        Operator = 1,
        Setup = 2,
        Alarm = 3,
        ExternalApplication = 4,
        Other = 5,
        Default = 6,
        Empty = 7,
    }

    public interface IPilotView : IView
    {
        ImageSource LauncherImage { get; }

        ImageSource LauncherImageSelected { get; }

        EnumPilotViewActivity Activity { get; }

        FrameworkElement KeyboardView { get; }

        int Badge { get; }

        bool MustShowKeyboard { get; }

        global::TISIS.MachineBackend.Access.Data.Enum.EnumCncModeRead[] AllowModes { get; }
    }
}
