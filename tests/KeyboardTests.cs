using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Obnotec.TISIS.Keyboard.Common;
using Obnotec.TISIS.Keyboard.ExternalInterface;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// 017: the client of the external keyboard process. KeyboardManager stays alive when the
    /// keyboard process is absent only because its client's calls then raise
    /// KeyboardNotConnectedException, which it catches. The rest of 017 is WPF (not run here).
    /// </summary>
    public class KeyboardTests
    {
        [Fact]
        public void KeyboardClient_WithoutKeyboardProcess_RaisesKeyboardNotConnectedOnEveryCall()
        {
            // a port on this machine where nothing listens
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            LibraryConfig.InstanceOf().KeyboardAddress = "net.tcp://127.0.0.1:" + port + "/TISISKeyboard";
            KeyboardClient client = new KeyboardClient("absent-keyboard.exe");

            // the first call KeyboardManager makes
            KeyboardNotConnectedException first = Assert.Throws<KeyboardNotConnectedException>(
                () => client.GuiGetKeyboardMode(EnumKeyboardMode.Numeric));
            Assert.IsAssignableFrom<CommunicationException>(first.InnerException);
            // the failure is not kept: the next call connects again and fails the same way
            Assert.Throws<KeyboardNotConnectedException>(() => client.KeyboardState);
        }
    }
}
