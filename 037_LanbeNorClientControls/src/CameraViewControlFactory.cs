using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LanbeNor.Client.Controls.SubCam;
using LanbeNor.Client.SubCam;

namespace LanbeNor.Client.Controls
{
    /// <summary>
    /// Makes the WPF views of the camera client: one SubscriberControl per subscriber and the
    /// main client's floating window.
    /// </summary>
    public class CameraViewControlFactory : ICameraViewControlFactory
    {
        public ISubscriberControl CreateSubscriberControl(Subscriber _Subscriber)
        {
            return new SubscriberControl { Subscriber = _Subscriber };
        }

        public IMainClientControl CreateMainClientControl(MainClient _MainClient)
        {
            return new MainClientControl(_MainClient);
        }
    }

    /// <summary>
    /// Shows the image of every subscriber of a main client in a window of its own.
    /// </summary>
    public class MainClientControl : IMainClientControl
    {
        private readonly MainClient m_MainClient;

        public MainClientControl(MainClient _MainClient)
        {
            m_MainClient = _MainClient;
        }

        public void CreateFloatingWindow()
        {
            FrameworkElementFactory lImage = new FrameworkElementFactory(typeof(Image));
            lImage.SetBinding(Image.SourceProperty, new Binding("SubscriberControl.SetImage"));

            ItemsControl lItems = new ItemsControl
            {
                ItemsSource = m_MainClient.Subscribers,
                ItemTemplate = new DataTemplate { VisualTree = lImage }
            };

            Window lWindow = new Window
            {
                Title = "Cameras",
                Content = new ScrollViewer { Content = lItems },
                Width = 800,
                Height = 600
            };
            lWindow.Show();
        }
    }
}
