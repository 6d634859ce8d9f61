/*
 * Edits the presetter X, Y and Z offsets of a tool holder fixation point, storing millimetres
 * internally and showing them in millimetres or inches according to the application's unit
 * setting. The constructor links the view model to its fixation point and makes sure each tool has
 * a first presetter geometry. It then subscribes to settings and language events and loads the
 * presetter formulas for the machine type. Setting an axis updates the internal geometry and
 * copies the same value into the first presetter geometry of every tool, as one command group when
 * a command manager is present. Unit changes and geometry changes re-raise notifications for all
 * three axis properties, so bindings read the converted values again.
 */
using Obnotec.DNCLib;
using Obnotec.DNCLib.Common;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Package.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using ArticleEditor.Model;
using Obnotec.TISIS.Database.Model;

namespace ArticleEditor.ViewModels
{
    public class PresetterViewModel : ViewModelBase
    {
        #region Private variables

        /// <summary>
        /// Holds values in millimetres; the XGeometry, YGeometry and ZGeometry properties convert
        /// on the way in and out. Its PropertyChanged subscription is managed by the
        /// PresetterGeometry setter.
        /// </summary>
        private Geometry m_PresetterGeometry;
        /// <summary>
        /// A cached copy of the Unit setting, refreshed by OnSettingsPropertyChanged, that decides
        /// the conversion in both directions.
        /// </summary>
        private EnumUnit m_SelectedUnit;
        private string m_Title;
        private ToolHolderFixationPointViewModel m_ToolHolderFixationPointViewModel;
        /// <summary>
        /// Filled once in the constructor from the machine type and not reloaded afterwards.
        /// </summary>
        private IList<PresetterFormula> m_AvailableFormulas;       

        #endregion

        #region Constructor

        public PresetterViewModel(ToolHolderFixationPointViewModel _ToolHolderFixationPointViewModel)
        {
            // Must be assigned first, because InitToolGeometries, InitFormulas and the formula
            // lookup all read it.
            ToolHolderFixationPointViewModel = _ToolHolderFixationPointViewModel;

            // Gives each tool a first geometry up front, so the axis setters normally update an
            // existing entry rather than add one.
            InitToolGeometries();

            // Goes through the setter so the change handler gets attached; the field is still null
            // here, so the detach step is skipped.
            PresetterGeometry = new Geometry();
            m_SelectedUnit = Properties.Settings.Default.Unit;

            // These handlers keep the display unit and the localized title current for the
            // lifetime of this instance.
            Properties.Settings.Default.PropertyChanged += OnSettingsPropertyChanged;
            LocalizationManager.LanguageChanged += OnLanguageChanged;

            InitProperties();

            m_AvailableFormulas = MachineHelper.GetPresetterFormulas(ToolHolderFixationPointViewModel.ToolHolderViewModel.ToolSupport.MachineType);
            InitFormulas();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Acts only when the position is not presettable. It copies the default X, Y and Z formula
        /// numbers of the tool system at the position's number. If the machine has no tool system
        /// there, the configuration is left unchanged.
        /// </summary>
        public void InitFormulas()
        {
            if (!ToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.IsPresettable)
            {
                var lSystem = DatabaseManager.GetMachine(ToolHolderFixationPointViewModel.ToolHolderViewModel.ToolSupport.MachineType).GetToolSystemOfPosition(ToolHolderFixationPointViewModel.ToolSupportPosition.PositionNumber);

                if(lSystem != null)
                {
                    ToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.XFormulaNumber = lSystem.DefaultPresetterXFormulaNumber;
                    ToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.YFormulaNumber = lSystem.DefaultPresetterYFormulaNumber;
                    ToolHolderFixationPointViewModel.ToolSupportPosition.PresetterConfig.ZFormulaNumber = lSystem.DefaultPresetterZFormulaNumber;
                }               
            }
        }
        
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            // Registers the geometry with the same command manager, so its own property changes
            // are tracked together with this view model's.
            PresetterGeometry.InitializeTrackable(_CommandManager);
        }

        public override object Clone()
        {
            // The constructor reruns all initialisation on the cloned fixation point: tool
            // geometries, event subscriptions, title and formulas. The initializer then replaces
            // the fresh geometry with a clone of this one, and the setter re-attaches the change
            // handler to it.
            return new PresetterViewModel((ToolHolderFixationPointViewModel)ToolHolderFixationPointViewModel.Clone())
            {
                PresetterGeometry = (Geometry)m_PresetterGeometry.Clone()
            };
        }

        /// <summary>
        /// Copies six fields straight onto the target's geometry object in internal units. This
        /// bypasses the axis setters, so nothing is pushed into the target's tools and no command
        /// group is opened.
        /// </summary>
        public void CopyValuesTo(PresetterViewModel _TargetPresetterViewModel)
        {
            _TargetPresetterViewModel.PresetterGeometry.XGeometry = PresetterGeometry.XGeometry;
            _TargetPresetterViewModel.PresetterGeometry.YGeometry = PresetterGeometry.YGeometry;
            _TargetPresetterViewModel.PresetterGeometry.ZGeometry = PresetterGeometry.ZGeometry;
            _TargetPresetterViewModel.PresetterGeometry.FourthGeometry = PresetterGeometry.FourthGeometry;
            _TargetPresetterViewModel.PresetterGeometry.Quadrant = PresetterGeometry.Quadrant;
            _TargetPresetterViewModel.PresetterGeometry.Radius = PresetterGeometry.Radius;
        }

        #endregion

        #region Private Methods

        private void InitToolGeometries()
        {
            foreach (var lTool in ToolHolderFixationPointViewModel.ToolViewModels)
            {
                // Only the first entry matters, because the axis setters read and write just that
                // element.
                if (lTool.Tool.PresetterGeometries.FirstOrDefault() == null)
                    lTool.Tool.PresetterGeometries.Add(new Geometry());
            }
        }

        /// <summary>
        /// Responds to any property change on the geometry, whatever its name, by re-raising all
        /// three axes.
        /// </summary>
        private void OnRadiusAlphasPropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            PerformPropertyChangeWithoutCommand(nameof(XGeometry));
            PerformPropertyChangeWithoutCommand(nameof(YGeometry));
            PerformPropertyChangeWithoutCommand(nameof(ZGeometry));
        }

        /// <summary>
        /// For example, switching Unit to INCH with an internal X of 25.4 makes XGeometry read 1.0
        /// once the notification is raised.
        /// </summary>
        private void OnSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes to other settings are ignored here.
            if (e.PropertyName == nameof(Properties.Settings.Default.Unit))
            {
                m_SelectedUnit = Properties.Settings.Default.Unit;

                PerformPropertyChangeWithoutCommand(nameof(XGeometry));
                PerformPropertyChangeWithoutCommand(nameof(YGeometry));
                PerformPropertyChangeWithoutCommand(nameof(ZGeometry));
            }
        }

        private void InitProperties()
        {           
            Title = LocalizationManager.GetLocalizedString("_PresetterTitleLabel", true);
            PerformPropertyChangeWithoutCommand(nameof(Title));
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            InitProperties();
        }

        private double GetUnitDependentValue(double _InternalValue, EnumUnit _DisplayedUnit)
        {
            return _DisplayedUnit == EnumUnit.INCH ? UnitTools.MillimetreToInch(_InternalValue) : _InternalValue;
        }

        /// <summary>
        /// The second parameter carries the displayed unit despite its name; with INCH, an entered
        /// 2 becomes 50.8 millimetres.
        /// </summary>
        private double GetInternalValue(double _UnitDependentValue, EnumUnit _InternalValue)
        {
            return _InternalValue == EnumUnit.INCH ? UnitTools.InchToMillimetre(_UnitDependentValue) : _UnitDependentValue;
        }

        #endregion

        #region Public Properties

        public double XGeometry
        {
            get
            {
                return GetUnitDependentValue(m_PresetterGeometry.XGeometry, m_SelectedUnit);
            }

            set
            {
                // The group makes the geometry change and every tool update undo as a single step;
                // with no command manager, the changes are applied without tracking.
                if (CommandManager != null)
                    CommandManager.BeginGroup();

                // Converted to millimetres before storing, so the comparisons and copies below all
                // work in internal units.
                m_PresetterGeometry.XGeometry = GetInternalValue(value, m_SelectedUnit);
                PerformPropertyChangeWithoutCommand(nameof(XGeometry));

                foreach (var lTool in ToolHolderFixationPointViewModel.ToolViewModels)
                {

                    // A tool without a geometry receives a clone of the whole internal geometry,
                    // so it also gets the current Y, Z and other fields, not only X.
                    var lToolGeometry = lTool.Tool.PresetterGeometries.FirstOrDefault();

                    if (lToolGeometry != null)
                        lToolGeometry.XGeometry = m_PresetterGeometry.XGeometry;
                    else
                    {
                        var lNew = (Geometry)m_PresetterGeometry.Clone();
                        lTool.Tool.PresetterGeometries.Add(lNew);
                    }
                }
                CommandManager?.EndGroup();
            }
        }

        public double YGeometry
        {
            get
            {
                return GetUnitDependentValue(m_PresetterGeometry.YGeometry, m_SelectedUnit);
            }

            set
            {
                if (CommandManager != null)
                    CommandManager.BeginGroup();

                // Same flow as XGeometry: store in millimetres, notify, then update each tool's
                // first geometry.
                m_PresetterGeometry.YGeometry = GetInternalValue(value, m_SelectedUnit);
                PerformPropertyChangeWithoutCommand(nameof(YGeometry));

                foreach (var lTool in ToolHolderFixationPointViewModel.ToolViewModels)
                {
                    var lToolGeometry = lTool.Tool.PresetterGeometries.FirstOrDefault();

                    if (lToolGeometry != null)
                        lToolGeometry.YGeometry = m_PresetterGeometry.YGeometry;
                    else
                    {
                        var lNew = (Geometry)m_PresetterGeometry.Clone();
                        lTool.Tool.PresetterGeometries.Add(lNew);
                    }
                }

                CommandManager?.EndGroup();
            }
        }

        public double ZGeometry
        {
            get
            {
                return GetUnitDependentValue(m_PresetterGeometry.ZGeometry, m_SelectedUnit);
            }

            set
            {
                if (CommandManager != null)
                    CommandManager.BeginGroup();

                // Same flow as XGeometry, applied to the Z axis.
                m_PresetterGeometry.ZGeometry = GetInternalValue(value, m_SelectedUnit);
                PerformPropertyChangeWithoutCommand(nameof(ZGeometry));

                foreach (var lTool in ToolHolderFixationPointViewModel.ToolViewModels)
                {
                    var lToolGeometry = lTool.Tool.PresetterGeometries.FirstOrDefault();

                    if (lToolGeometry != null)
                        lToolGeometry.ZGeometry = m_PresetterGeometry.ZGeometry;
                    else
                    {
                        var lNew = (Geometry)m_PresetterGeometry.Clone();
                        lTool.Tool.PresetterGeometries.Add(lNew);
                    }
                }

                CommandManager?.EndGroup();
            }
        }
        
        public string Title
        {
            get { return m_Title; }
            set
            {
                m_Title = value;
                PerformPropertyChangeWithoutCommand(nameof(Title));
            }
        }        

        /// <summary>
        /// The new value must not be null, because the setter subscribes to it directly. Detaching
        /// from the old geometry first stops a replaced geometry from still triggering axis
        /// notifications.
        /// </summary>
        public Geometry PresetterGeometry
        {
            get { return m_PresetterGeometry; }
            set
            {
                if (m_PresetterGeometry != null)
                    m_PresetterGeometry.PropertyChanged -= OnRadiusAlphasPropertyChanged;

                m_PresetterGeometry = value;
                PerformPropertyChangeWithoutCommand(nameof(PresetterGeometry));

                m_PresetterGeometry.PropertyChanged += OnRadiusAlphasPropertyChanged;
            }
        }

        public ToolHolderFixationPointViewModel ToolHolderFixationPointViewModel
        {
            get
            {
                return m_ToolHolderFixationPointViewModel;
            }
            set
            {
                // Replacing this does not rerun InitToolGeometries or InitFormulas, and the
                // formula list is not reloaded for the new fixation point.
                m_ToolHolderFixationPointViewModel = value;
                PerformPropertyChangeWithoutCommand(nameof(ToolHolderFixationPointViewModel));
            }
        }

        public IEnumerable<EnumToolType> AvailableToolTypes
        {
            get
            {
                // Sorted alphabetically by enum name rather than by numeric value, and rebuilt on
                // every read.
                return Enum.GetValues(typeof(EnumToolType)).Cast<EnumToolType>().OrderBy(e => e.ToString());
            }
        }

        /// <summary>
        /// Returns the same list that was loaded at construction, so it reflects the machine type
        /// at that time.
        /// </summary>
        public IList<PresetterFormula> AvailableFormulas
        {
            get
            {
                return m_AvailableFormulas;
            }
        }


        #endregion
    }
}
