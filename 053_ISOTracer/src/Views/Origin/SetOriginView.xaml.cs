/*
 * Wizard step in which the user sets the machine origin and the coordinate settings before going
 * on. The two axis-name properties combine into a plane name that updates Origin.Plan, and the
 * canvas's IsFinished change is relayed as IsOriginSet and CanGoToNextStep so the wizard can let
 * the user go on. GetSharedObject writes the decimal count and a clone of the origin into the
 * shared ISOTracerFile, while OnNavigateTo takes a file handed over by another step and gives it
 * the current plane. Reset puts the zoom, toolbox, values and canvas back to a starting state.
 */
using System;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.Data.System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Steps;
using Obnotec.TISIS.Localization;

namespace ISOTracer.Views.Origin
{
    /// <summary>
    ///     Logique d'interaction pour SetOriginView.xaml
    /// </summary>
    internal partial class SetOriginView : UserControl, IWizardView, IStepView, IResettable, IDisposable, INotifyPropertyChanged
    {
        #region ATTRIBUTS

        /// <summary>
        /// Created once in the constructor with this view as its data context, so the toolbox binds
        /// to the same properties the view exposes.
        /// </summary>
        private readonly SetOriginToolBox m_SetOriginToolBox;
        private byte m_DecimalPoint;
        private string m_AbscissaAxisName;
        private string m_OrdinateAxisName;
        private ISOTracer.Data.System.Origin m_Origin;
        private ISOTracerFile m_IsoTracerFile;

        #endregion

        #region CONSTRUCTEURS

        #endregion

        public SetOriginView()
        {
            // Origin is created with plan ZX before the axis names are set, because their setters
            // write Origin.Plan and need an origin to exist.
            DecimalPoint        = 3;
            Origin              = new ISOTracer.Data.System.Origin(EnumPlan.ZX);
            AbscissaAxisName    = "Z";
            OrdinateAxisName    = "X";
            // Built before InitializeComponent, so WizardToolBox is ready as soon as the view
            // exists.
            m_SetOriginToolBox  = new SetOriginToolBox() { DataContext = this };
            InitializeComponent();
        }

        #region MEMBRES

        #region Évènementiels

        private void OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Subscribed on load and removed on unload, so the canvas does not hold this view
            // while it is out of the tree.
            OriginCanvas.PropertyChanged += OriginCanvasOnPropertyChanged;
        }

        private void OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            OriginCanvas.PropertyChanged -= OriginCanvasOnPropertyChanged;
        }

        private void OriginCanvasOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only completion matters here; the two dependent properties are announced so that
            // bindings and the wizard read them again.
            if (_E.PropertyName == "IsFinished")
            {
                OnPropertyChanged(nameof(IsOriginSet));
                OnPropertyChanged(nameof(CanGoToNextStep));
            }
        }

        #endregion

        public void Reset()
        {
            ZoomControl.Reset();
            m_SetOriginToolBox.Reset();

            DecimalPoint     = 3;
            Origin           = new ISOTracer.Data.System.Origin();

            OriginCanvas.Reset();
        }

        #endregion

        #region PROPRIÉTÉS

        /// <summary>
        /// Indique si l'origine machine a été définie.
        /// </summary>
        public bool IsOriginSet => OriginCanvas.IsFinished;

        /// <summary>
        /// Axe de l'ordonnée : X / Y.
        /// </summary>
        public string OrdinateAxisName
        {
            get { return m_OrdinateAxisName; }
            set
            {
                m_OrdinateAxisName = value;
                // Setting one axis at a time can give a pair that names no plane, and then
                // Origin.Plan keeps its previous value. The axis names themselves raise no change
                // event.
                var plan = ConvertStringToPlan();
                if (plan != null)
                {
                    Origin.Plan = plan.Value;
                }
            }
        }

        /// <summary>
        /// Axe de l'abscisse : Z / Y.
        /// </summary>
        public string AbscissaAxisName
        {
            get { return m_AbscissaAxisName; }
            set
            {
                m_AbscissaAxisName = value;
                // Same rule as the ordinate: only a pair that names a defined plane updates
                // Origin.Plan.
                var plan = ConvertStringToPlan();
                if (plan != null)
                {
                    Origin.Plan = plan.Value;
                }
            }
        }

        /// <summary>
        /// Origine machine.
        /// </summary>
        public ISOTracer.Data.System.Origin Origin
        {
            get { return m_Origin; }
            set
            {
                m_Origin = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Nombre de décimales.
        /// </summary>
        public byte DecimalPoint
        {
            get { return m_DecimalPoint; }
            set
            {
                m_DecimalPoint = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fichier ISO Tracer correspondant.
        /// </summary>
        public ISOTracerFile ISOTracerFile
        {
            get { return m_IsoTracerFile; }
            set
            {
                m_IsoTracerFile = value;
                OnPropertyChanged();
            }
        }

        #region Implémentation de IWizardView

        public string Header => LocalizationManager.GetLocalizedString("ISOTracerOriginViewHeader", false);

        public string Description => LocalizationManager.GetLocalizedString("ISOTracerOriginViewDescription", false);

        public string WindowTitle => LocalizationManager.GetLocalizedString("ISOTracerOriginViewWindowTitle", false);

        public bool CanSkipped => false;

        /// <summary>
        /// The argument is ignored; the step can go on only once the canvas reports the origin as
        /// finished.
        /// </summary>
        public Predicate<object> CanGoToNextStep => _ => IsOriginSet;

        public UserControl WizardToolBox => m_SetOriginToolBox;

        #endregion
        #endregion

        #region METHODES

        private EnumPlan? ConvertStringToPlan()
        {
            // The abscissa comes first, so Z then X gives "ZX". Enum.IsDefined is case-sensitive,
            // so "zx" is rejected and null is returned.
            string strPlan = AbscissaAxisName + OrdinateAxisName;

            if (Enum.IsDefined(typeof (EnumPlan), strPlan))
            {
                return (EnumPlan?) Enum.Parse(typeof (EnumPlan), strPlan);
            }

            return null;
        }

        /// <summary>
        /// Implémentation de IStepView et IResettable
        /// </summary>
        public SharedObject[] GetSharedObject()
        {
            if (ISOTracerFile == null)
            {
                ISOTracerFile = new ISOTracerFile();
            }

            ISOTracerFile.CoordinateSystem.DecimalPoint = DecimalPoint;
            // The file gets the result of Clone rather than this view's Origin instance, so
            // replacing or resetting Origin here leaves the file's value in place.
            ISOTracerFile.CoordinateSystem.Origin       = (ISOTracer.Data.System.Origin)Origin.Clone();

            return new[]
                {
                    new SharedObject
                        {
                            Object = ISOTracerFile, PropertyName = nameof(ISOTracerFile)
                        }
                };
        }

        /// <summary>
        /// Implémentation de IStepView et IResettable
        /// </summary>
        public void OnNavigateTo(int _CodeResult, SharedObject[] _Result)
        {
            // Only the first shared object is looked at, an empty array leaves the current file
            // untouched, and _Result must not be null.
            if (_Result.Length != 0)
            {
                var isoTracerFile = _Result[0].Object as ISOTracerFile;
                if (isoTracerFile != null)
                {
                    ISOTracerFile = isoTracerFile;
                    // Keeps the plane chosen on this step in the incoming file, overriding
                    // whatever plane it carried.
                    ISOTracerFile.CoordinateSystem.Origin.Plan = Origin.Plan;
                }
            }
        }

        /// <summary>
        ///     Implémentation de IDisposable.
        /// </summary>
        public void Dispose()
        {
            // Removes the handler even if unloading already did; removing a handler that is not
            // attached has no effect.
            OriginCanvas.PropertyChanged -= OriginCanvasOnPropertyChanged;
            OriginCanvas?.Dispose();
        }

        #endregion

        #region Implémentation de l'interface INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
