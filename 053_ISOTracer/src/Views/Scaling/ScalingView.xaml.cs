/*
 * Implements the wizard step where the user marks two points on a scaling canvas and types the
 * real distance between them. A toolbox bound to this view parses that text into Scale.RealMeasure
 * and sets IsRealMeasureSet. The step is finished only when the canvas is finished and the measure
 * is set, and a change to either re-raises IsFinished and CanGoToNextStep. On navigation with a
 * single Dxf file, the scale, the measure flag and the canvas are cleared. GetSharedObject stores
 * a clone of Scale in the file's coordinate system.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.Data.Entities;
using ISOTracer.Data.System;
using ISOTracer.Steps;
using ISOTracer.Utilities;
using Obnotec.TISIS.Localization;
using ISOTracer.Views;
using System.Windows.Controls.Primitives;
using ISOTracer.Controls;
using ISOTracer.Data.Background;
using ISOTracer.Drawing.Zoom;
using ISOTracer.Utilities.Extensions;
using ISOTracer.Controls.Background.Infos;

namespace ISOTracer.Views.Scaling
{
    partial class ScalingView : IWizardView, IStepView, IResettable, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Toolbox shown by the wizard, with its DataContext set to this view.
        /// </summary>
        private readonly ScalingToolBox m_ScalingToolBox;

        /// <summary>
        /// True only after the toolbox has parsed a number from the measure text.
        /// </summary>
        private bool m_IsRealMeasureSet;
        private Data.System.Scaling m_Scale;
        private ISOTracerFile m_IsoTracerFile;

        /// <summary>
        /// Scale is created before the toolbox exists, so the toolbox always finds an instance to
        /// write RealMeasure into.
        /// </summary>
        public ScalingView()
        {
            Scale = new Data.System.Scaling();
            IsRealMeasureSet = false;
            m_ScalingToolBox = new ScalingToolBox()
            {
                DataContext = this
            };
            InitializeComponent();
        }

        private void OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            ScalingCanvas.PropertyChanged += ScalingCanvasOnPropertyChanged;
        }

        private void OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            ScalingCanvas.PropertyChanged -= ScalingCanvasOnPropertyChanged;
        }

        /// <summary>
        /// IsSecondPointSet mirrors the canvas flag, so it is re-raised along with readiness.
        /// </summary>
        private void ScalingCanvasOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == nameof(ScalingCanvas.IsFinished))
            {
                OnPropertyChanged(nameof(IsFinished));
                OnPropertyChanged(nameof(CanGoToNextStep));
                OnPropertyChanged(nameof(IsSecondPointSet));
            }
        }

        #region Public methods

        /// <summary>
        /// The toolbox clears its text with updates suspended, so no parse runs and the measure
        /// flag has to be cleared here.
        /// </summary>
        public void Reset()
        {
            ZoomControl.Reset();
            m_ScalingToolBox.Reset();

            Scale = new Data.System.Scaling();
            IsRealMeasureSet = false;
            ScalingCanvas.Reset();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The toolbox writes RealMeasure into whatever instance is current, so replacing Scale
        /// drops any entered measure.
        /// </summary>
        public Data.System.Scaling Scale
        {
            get
            {
                return m_Scale;
            }
            set
            {
                m_Scale = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each assignment raises three notifications, even when the value is unchanged.
        /// </summary>
        public bool IsRealMeasureSet
        {
            get
            {
                return m_IsRealMeasureSet;
            }
            set
            {
                m_IsRealMeasureSet = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsFinished));
                OnPropertyChanged(nameof(CanGoToNextStep));
            }
        }

        /// <summary>
        /// For example, both points placed but the text "abc" gives false.
        /// </summary>
        public bool IsFinished => ScalingCanvas.IsFinished && IsRealMeasureSet;

        public bool IsSecondPointSet => ScalingCanvas.IsFinished;

        public ISOTracerFile ISOTracerFile
        {
            get
            {
                return m_IsoTracerFile;
            }

            set
            {
                m_IsoTracerFile = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region IWizardView implementation

        public string Header => LocalizationManager.GetLocalizedString("ISOTracerScalingViewHeader");

        public string WindowTitle => LocalizationManager.GetLocalizedString("ISOTracerScalingViewWindowTitle");

        public string Description => LocalizationManager.GetLocalizedString("ISOTracerScalingViewDescription");

        public bool CanSkipped => false;

        public Predicate<object> CanGoToNextStep => _ => IsFinished;

        public UserControl WizardToolBox => m_ScalingToolBox;

        /// <summary>
        /// Returns one shared object named ISOTracerFile, creating an empty file if none was
        /// received.
        /// </summary>
        public SharedObject[] GetSharedObject()
        {
            if (ISOTracerFile == null)
            {
                ISOTracerFile = new ISOTracerFile();
            }

            // Stores the result of Scale.Clone() in the file, not the instance the toolbox keeps
            // editing.
            ISOTracerFile.CoordinateSystem.Scale = (Data.System.Scaling)Scale.Clone();
            return new []
            {
                new SharedObject()
                {
                    Object = ISOTracerFile,
                    PropertyName = nameof(ISOTracerFile)
                }
            };
        }

        /// <summary>
        /// Two shared objects: the file is only adopted. One shared object: a Dxf file also clears
        /// the scale state.
        /// </summary>
        public void OnNavigateTo(int _CodeResult, SharedObject[] _Result)
        {
            if (_Result.Length == 2)
            {
                var isoTracerFile = _Result[0].Object as ISOTracerFile;
                if (isoTracerFile != null)
                {
                    ISOTracerFile = isoTracerFile;
                }
            }
            else if (_Result.Length == 1)
            {
                var isoTracerFile = _Result[0].Object as ISOTracerFile;
                if (isoTracerFile != null)
                {
                    ISOTracerFile = isoTracerFile;
                    if (BackgroundUtilities.GetBackgroundType(ISOTracerFile.FileName) == EnumBackgroundType.Dxf)
                    {
                        Scale = new Data.System.Scaling();
                        IsRealMeasureSet = false;
                        // Also clears the canvas flag, so IsFinished stays false until the points
                        // are marked again.
                        ScalingCanvas.IsFinished = false;
                    }
                }                
            }

            
            // Raised on every path so the wizard re-checks readiness.
            OnPropertyChanged(nameof(CanGoToNextStep));
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            ScalingCanvas.PropertyChanged -= ScalingCanvasOnPropertyChanged;
            // Stops receiving canvas changes, then disposes the canvas.
            ScalingCanvas?.Dispose();
        }

        #endregion

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling property's name, so each setter
        /// raises its own name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
