/*
 * Event delegate in the usual sender-and-args shape, carrying a LocaleChangedEventArgs.
 */
namespace TISIS.i40.Utilities
{
    public delegate void LocaleChangedEventHandler(object _Sender, LocaleChangedEventArgs _EventArgs);
}
