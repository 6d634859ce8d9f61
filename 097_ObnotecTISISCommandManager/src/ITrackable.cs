/*
 * Defines objects that notify property changes and carry a CommandManager.
 */
namespace Obnotec.TISIS.CommandManager
{
    public interface ITrackable : System.ComponentModel.INotifyPropertyChanged
    {
        CommandManager CommandManager { get; set; }
        void InitializeTrackable(CommandManager _CommandManager);
    }
}
