using TISIS.Help.Client;
using Xunit;

namespace TISIS.Tests
{
    public class HelpClientTests
    {
        /// <summary>
        /// With no help viewer running and none installed (no registry entry here), a help request
        /// tries to launch the viewer, finds no install path and returns without opening a channel.
        /// </summary>
        [Fact]
        public void Help_WithoutInstalledViewer_ReturnsWithoutConnecting()
        {
            TISISHelpClient client = TISISHelpClient.GetInstance();

            client.Help(null);

            Assert.False(client.IsConnected);
        }
    }
}
