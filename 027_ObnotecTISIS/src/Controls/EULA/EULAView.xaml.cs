/*
 * Shows the license agreement for a language in an embedded browser. The LCID dependency property
 * selects the language, and each change calls RenderBrowserPage, which asks EULAManager for the
 * address and loads it.
 */
using System.Windows.Controls;
using Obnotec.TISIS.Common.EULA;
using System.Windows;


namespace Obnotec.TISIS.Controls.EULA
{
    /// <summary>
    /// Interaction logic for EULAView.xaml
    /// </summary>
    public partial class EULAView : UserControl
    {
        /// <summary>
        /// Defaults to EULAManager.DefaultLcid. WPF runs the callback only when the value changes,
        /// so the constructor renders the default page itself.
        /// </summary>
        public static readonly DependencyProperty LCIDProperty = DependencyProperty.Register(nameof(LCID), typeof(int), typeof(EULAView), new FrameworkPropertyMetadata(EULAManager.DefaultLcid, FrameworkPropertyMetadataOptions.AffectsRender, LCIDPropertyChangedCallback));

        public EULAView()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because rendering sets the address on the
            // browser that the XAML creates.
            RenderBrowserPage(LCID);
        }

        private static void LCIDPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (_D is EULAView EULAView)
            {
                EULAView.RenderBrowserPage((int)_E.NewValue);
            }
        }

        private void RenderBrowserPage(int _LCID)
        {
            string eulaURL = EULAManager.GetEULAByLcid(_LCID);

            // When there is no address for the LCID, the browser keeps its current page.
            if (!string.IsNullOrEmpty(eulaURL))
            {
                this.chromiumWebBrowser.Address = eulaURL;
            }
        }

        public int LCID
        {
            get
            {
                return (int)GetValue(LCIDProperty);
            }
            set
            {
                SetValue(LCIDProperty, value);
            }
        }
    }
}
