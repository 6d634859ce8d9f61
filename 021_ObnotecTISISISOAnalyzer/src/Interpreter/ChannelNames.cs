using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The interpreter names the machine channel (Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel) as the central unit's machining channel and as its structure; these names stand for the channel itself.
    /// </summary>
    internal static class ChannelNames
    {
        extension(Channel _Channel)
        {
            /// <summary><see cref="this"/> under the name the functions use.</summary>
            internal Channel MachingChannel
            {
                get { return _Channel; }
            }

            /// <summary><see cref="this"/> under the name the functions use.</summary>
            internal Channel MachineStructure
            {
                get { return _Channel; }
            }
        }
    }
}
