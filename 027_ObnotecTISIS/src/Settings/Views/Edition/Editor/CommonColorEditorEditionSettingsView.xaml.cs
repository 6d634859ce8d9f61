/*
 * Builds a list of twenty-three colour entries for an editor colour settings page and keeps it in
 * step with the view's data context. Each entry pairs a localized label with one or two bindings
 * whose paths start at Resource and whose source is Settings.Edition.Editor. The constructor
 * creates the empty list, and the data-context handler fills it. The property-change handler
 * rebuilds it when the context reports a change to Resource. A separate button handler asks the
 * same editor settings object to reset its styling colours. Every access to Settings or
 * MainViewModel reads DataContext at that moment, so both handlers depend on a non-null context.
 */
namespace Obnotec.TISIS.Settings.Views.Edition.Editor
{
    public partial class CommonColorEditorEditionSettingsView : Obnotec.TISIS.Settings.Controls.SettingsControl
    {
        #region Private Fields

        /// <summary>
        /// Backing store for ColorSettingsDatas. The constructor sets it, and the public setter can
        /// replace it later. Both handlers reach the list through the property, so if the list is
        /// replaced, later rebuilds fill the new list.
        /// </summary>
        private System.Collections.Generic.List<Obnotec.TISIS.Settings.Data.ColorSettingsData> colorSettingsDatas;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Runs InitializeComponent before allocating the list. The list therefore exists before
        /// either handler can call Clear or Add on it, and neither handler checks it for null.
        /// </summary>
        public CommonColorEditorEditionSettingsView()
        {
            // The standard WPF call that loads the markup paired with this code-behind class and
            // creates its named elements.
            InitializeComponent();
            // An empty list is the starting state. The handlers only clear and refill this object
            // and never assign a new list themselves.
            ColorSettingsDatas = new System.Collections.Generic.List<Obnotec.TISIS.Settings.Data.ColorSettingsData>();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Re-reads DataContext.Settings on every access rather than caching it, so after a context
        /// change it returns the new context's settings. While DataContext is null, reading it
        /// throws a NullReferenceException, because the getter dereferences the context directly.
        /// </summary>
        public Obnotec.TISIS.Settings.Configuration.Settings Settings
        {
            get { return DataContext.Settings; }
        }

        /// <summary>
        /// Returns the current DataContext itself. The reset handler reaches the settings through
        /// this property, and the result matches what the Settings property returns, since both
        /// read DataContext.Settings.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get { return DataContext; }
        }

        /// <summary>
        /// The entries the view shows, listed in ColorEntry01 to ColorEntry23 order. It is a plain
        /// List, and its contents change only inside the two handlers below, which clear it and
        /// then append all entries.
        /// </summary>
        public System.Collections.Generic.List<Obnotec.TISIS.Settings.Data.ColorSettingsData> ColorSettingsDatas { get => colorSettingsDatas; set => colorSettingsDatas = value; }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Its signature matches a routed event handler, and it ignores both the sender and the
        /// event arguments. It delegates the whole reset to the editor settings object, reached as
        /// MainViewModel.Settings.Edition.Editor, which is the same object the entry bindings use
        /// as their source.
        /// </summary>
        private void ButtonResetColors(object _Sender, System.Windows.RoutedEventArgs _E)
        {
            // Whatever ResetStylingColorSettings changes is read back through the existing
            // bindings. This handler does not rebuild the list itself.
            this.MainViewModel.Settings.Edition.Editor.ResetStylingColorSettings();
        }
        /// <summary>
        /// This runs whenever WPF assigns a new data context, including the first assignment after
        /// construction. It subscribes to property changes and appends the full set of twenty-three
        /// entries. The list is cleared first, so each data context change leaves exactly
        /// twenty-three entries, or none when the data context is null.
        /// </summary>
        private void CommonColorEditorEditionSettingsView_OnDataContextChanged(object _Sender, System.Windows.DependencyPropertyChangedEventArgs _E)
        {
            this.ColorSettingsDatas.Clear();
            // The return comes before any subscription or entry is built, because every later step
            // reads this.Settings, and that getter would dereference the null context.
            if (this.DataContext == null)
            {
                return;
            }
            // Subscribes on the context that has just been assigned, so a later PropertyChanged
            // for "Resource" on it triggers the rebuild in SettingsOnPropertyChanged. The
            // subscription is made before the entries are built.
            this.DataContext.PropertyChanged += this.SettingsOnPropertyChanged;

            // Entries 01 to 03 take a single binding. For entry 01, the label comes from the key
            // "ColorEntry01_Text". The binding resolves the path Resource.ColorEntry01 against the
            // Editor object fixed as its Source, so it reads Editor.Resource.ColorEntry01.
            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry01_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry01") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry02_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry02") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry03_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry03") { Source = this.Settings.Edition.Editor }));

            // Entries 04 to 17 pass a second binding to the same constructor. Its path adds the
            // suffix Secondary, for example Resource.ColorEntry04Secondary, and it has the same
            // Editor source.
            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry04_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry04") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry04Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry05_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry05") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry05Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry06_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry06") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry06Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry07_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry07") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry07Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry08_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry08") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry08Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry09_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry09") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry09Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry10_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry10") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry10Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry11_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry11") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry11Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry12_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry12") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry12Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry13_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry13") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry13Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry14_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry14") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry14Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry15_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry15") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry15Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry16_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry16") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry16Secondary") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry17_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry17") { Source = this.Settings.Edition.Editor },
                new System.Windows.Data.Binding("Resource.ColorEntry17Secondary") { Source = this.Settings.Edition.Editor }));

            // From entry 18 to entry 23, entries go back to a single binding with no Secondary
            // path.
            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry18_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry18") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry19_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry19") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry20_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry20") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry21_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry21") { Source = this.Settings.Edition.Editor }));

            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry22_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry22") { Source = this.Settings.Edition.Editor }));

            // After this Add the list holds twenty-three entries: three single-binding entries (01
            // to 03), fourteen two-binding entries (04 to 17) and six single-binding entries (18
            // to 23). SettingsOnPropertyChanged builds the same sequence, so any entry added,
            // removed or changed here must be changed there as well to keep the two lists alike.
            this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry23_Text", false),
                new System.Windows.Data.Binding("Resource.ColorEntry23") { Source = this.Settings.Edition.Editor }));
        }
        /// <summary>
        /// Rebuilds the whole entry list when the data context reports a change to its Resource
        /// property. Each binding's Source is the Editor object read at the moment the binding is
        /// created. Fresh bindings therefore pick up Settings.Edition.Editor as it stands now and
        /// not the object captured by the earlier build. The labels are also looked up again
        /// through the Localizer.
        /// </summary>
        private void SettingsOnPropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _E)
        {
            // Only the exact name "Resource" causes a rebuild. Any other property name, including
            // an empty or null one, leaves the list unchanged.
            if (_E.PropertyName == "Resource")
            {
                // Clears the list before appending, so each rebuild replaces the entries rather
                // than adding twenty-three more after them.
                this.ColorSettingsDatas.Clear();

                // The same three single-binding entries (01 to 03) as in the data-context handler,
                // with fresh Binding objects on the current Editor source.
                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry01_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry01") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry02_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry02") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry03_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry03") { Source = this.Settings.Edition.Editor }));

                // Entries 04 to 17 again carry a primary binding on Resource.ColorEntryNN and a
                // secondary binding on Resource.ColorEntryNNSecondary. For example, entry 09 binds
                // Resource.ColorEntry09 and Resource.ColorEntry09Secondary.
                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry04_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry04") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry04Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry05_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry05") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry05Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry06_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry06") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry06Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry07_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry07") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry07Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry08_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry08") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry08Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry09_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry09") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry09Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry10_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry10") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry10Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry11_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry11") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry11Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry12_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry12") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry12Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry13_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry13") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry13Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry14_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry14") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry14Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry15_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry15") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry15Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry16_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry16") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry16Secondary") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry17_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry17") { Source = this.Settings.Edition.Editor },
                    new System.Windows.Data.Binding("Resource.ColorEntry17Secondary") { Source = this.Settings.Edition.Editor }));

                // Entries 18 to 23 have a single binding each, as they do in the data-context
                // handler.
                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry18_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry18") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry19_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry19") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry20_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry20") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry21_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry21") { Source = this.Settings.Edition.Editor }));

                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry22_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry22") { Source = this.Settings.Edition.Editor }));

                // The final Add brings the rebuilt list back to twenty-three entries, in the same
                // order and with the same label keys and binding paths as the initial build.
                this.ColorSettingsDatas.Add(new Obnotec.TISIS.Settings.Data.ColorSettingsData(
                    Obnotec.TISIS.Localization.Localizer.GetString("ColorEntry23_Text", false),
                    new System.Windows.Data.Binding("Resource.ColorEntry23") { Source = this.Settings.Edition.Editor }));
            }
        }
        #endregion Private Methods
    }
}
