using System.ComponentModel;
using System.Threading.Tasks;
using NdefLibrary.Ndef;

namespace RFID.Transponder.Tags
{
    /// <summary>
    /// A tag in the reader's field: what TransponderNFC holds for the connected tag.
    /// </summary>
    public interface ICard : INotifyPropertyChanged
    {
        EnumCardType CardType { get; set; }

        NdefMessage Tag { get; set; }

        string Uuid { get; set; }

        bool IsConfigurated { get; set; }

        Task<bool> ReadTag();

        Task<bool> WriteTag(NdefMessage _Tag);

        Task<bool> Configurate();

        Task<bool> Format(bool _QuickFormat = false);

        /// <summary>
        /// Forgets what was read from the tag, when the reader is reloaded or the tag leaves.
        /// </summary>
        void Reset();
    }
}
