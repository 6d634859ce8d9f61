// The channel is in use (not NotUsedChannel) under the name the program document watches.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ProgramChannel
    {
        /// <summary>True while the channel is in use (the opposite of <see cref="NotUsedChannel"/>); setting it raises IsActive.</summary>
        [XmlIgnore]
        public bool IsActive
        {
            get { return !this.NotUsedChannel; }
            set
            {
                if (this.NotUsedChannel == !value)
                    return;
                this.NotUsedChannel = !value;
                this.OnPropertyChanged(nameof(IsActive));
            }
        }
    }
}
