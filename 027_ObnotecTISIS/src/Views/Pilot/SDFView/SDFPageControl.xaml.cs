/*
 * A WPF user control with a row of page buttons that each steer a bound SDFMainView. Each click
 * handler passes a value from the generated translation class to SDFMainView.ShowPage, then calls
 * Refresh on the same view. The view is the only state the handlers share, and they read it from
 * the dependency property, which must be assigned before any button is clicked.
 */
using System.Windows.Controls;

using TT = Obnotec.TISIS.Translation;

namespace Obnotec.TISIS.Views.Pilot.SDFView
{
    public partial class SDFPageControl : UserControl
    {
        public SDFPageControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered with a null default and BindsTwoWayByDefault, so a binding to this property
        /// that names no Mode still runs two-way.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SDFMainViewProperty =
            System.Windows.DependencyProperty.Register(nameof(SDFMainView), typeof(SDFMainView), typeof(SDFPageControl),
                new System.Windows.FrameworkPropertyMetadata(null, System.Windows.FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// WPF bindings call GetValue and SetValue directly and skip this wrapper, so logic added
        /// here would not run for bound updates.
        /// </summary>
        public SDFMainView SDFMainView
        {
            get { return (SDFMainView)GetValue(SDFMainViewProperty); }
            set { SetValue(SDFMainViewProperty, value); }
        }

        /// <summary>
        /// Every handler calls ShowPage first and Refresh second, each on the view held at click
        /// time.
        /// </summary>
        private void ButtonPos_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonPos_Click1);

            this.SDFMainView.Refresh();
        }

        private void ButtonProg_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonProg_Click1);

            this.SDFMainView.Refresh();
        }

        private void ButtonOffset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonOffset_Click1);

            this.SDFMainView.Refresh();
        }

        private void ButtonSystem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonSystem_Click1);

            this.SDFMainView.Refresh();
        }

        private void ButtonMessage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonMessage_Click1);

            this.SDFMainView.Refresh();
        }

        private void ButtonGrphCstm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonGrphCstm_Click1);

            this.SDFMainView.Refresh();
        }

        /// <summary>
        /// Follows the same ShowPage-then-Refresh pattern as the other handlers, differing only in
        /// the translation value it passes.
        /// </summary>
        private void ButtonTMI_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SDFMainView.ShowPage(TT.Tisis.Generated.IndicatorFieldsWnd.public_ButtonTMI_Click1);

            this.SDFMainView.Refresh();
        }
    }
}
