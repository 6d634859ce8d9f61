/*
 * Declares an event handler whose arguments carry a value of type T.
 */
namespace Obnotec.TISIS.Controls
{
    public delegate void GenericEventHandler<T>(object _Sender, GenericEventArgs<T> _Args);
}
