/*
 * Implements the wizard step where the user places the coordinate origin on a drawing canvas, with
 * a toolbox panel bound to this view that edits the origin's axis names and directions.
 * OnNavigateTo takes the ISOTracerFile from the incoming shared objects. With two objects it hands
 * the file and its stored origin to the canvas. With one it loads a background element built from
 * the file name for non-Dxf files. GetSharedObject writes a clone of Origin into the file's
 * coordinate system and passes the file on. Readiness follows the canvas: its IsFinished changes
 * are re-raised while the view is loaded, and the handler is detached on Unloaded and Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.Data.Background;
using ISOTracer.Data.System;
using ISOTracer.Drawing.Zoom;
using ISOTracer.Steps;
using Obnotec.TISIS.Localization;
using ISOTracer.Controls;
using System.Windows.Controls.Primitives;
using ISOTracer.Controls.Background.Infos;
using ISOTracer.Utilities;
using ISOTracer.Utilities.Extensions;
using ISOTracer.Drawing.Canvas;

namespace ISOTracer.Views.Origin
{
    /// <summary>
    /// Interaction logic for SetOriginView.xaml
    /// </summary>
    partial class SetOriginView : IWizardView
    {
        /// <summary>
        /// Toolbox shown by the wizard for this step, whose handlers reach this view through its
        /// DataContext.
        /// </summary>
        private readonly SetOriginToolBox m_SetOriginToolBox;
        private readonly BackgroundUserControl m_FileInfo;
        /// <summary>
        /// Replaced by the file received in OnNavigateTo, and recreated in GetSharedObject if it is
        /// null.
        /// </summary>
        private ISOTracerFile m_ISOTracerFile;

        public SetOriginView()
        {
            // DataContext is set in the object initializer, so the toolbox's View property
            // resolves to this view once construction finishes.
            m_SetOriginToolBox = new SetOriginToolBox()
            {
                DataContext = this
            };

            m_FileInfo = new BackgroundUserControl();
            m_ISOTracerFile = new ISOTracerFile();

            InitializeComponent();
        }

        private void OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Paired with the removal in OnUnloaded so the handler is attached only while the view
            // is in the visual tree.
            DrawingCanvas.PropertyChanged += DrawingCanvasOnPropertyChanged;
        }

        private void OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            DrawingCanvas.PropertyChanged -= DrawingCanvasOnPropertyChanged;
        }

        private void DrawingCanvasOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only the canvas's IsFinished matters; re-raising CanGoToNextStep makes the wizard
            // fetch the predicate again, and that predicate reads IsFinished when it is called.
            if (_E.PropertyName == nameof(DrawingCanvas.IsFinished))
            {
                OnPropertyChanged(nameof(IsFinished));
                OnPropertyChanged(nameof(CanGoToNextStep));
            }
        }

        #region Public methods

        /// <summary>
        /// Resets the zoom, then the toolbox, then replaces Origin, then clears the canvas.
        /// </summary>
        public void Reset()
        {
            ZoomControl.Reset();
            m_SetOriginToolBox.Reset();
            // The fresh Origin gets the same abscissa and Z directions of 1 set at construction.
            Origin = new ISOTracer.Data.System.Origin()
            {
                AbscissaAxisDirection = 1,
                ZAxisDirection = 1
            };
            DrawingCanvas.Reset();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts with abscissa and Z directions of 1; the toolbox's direction handlers change the
        /// direction properties on this instance directly.
        /// </summary>
        public Data.System.Origin Origin
        {
            get;
            set;
        } = new Data.System.Origin()
        {
            AbscissaAxisDirection=1,
            ZAxisDirection=1

        };

        public bool IsFinished => DrawingCanvas.IsFinished;

        /// <summary>
        /// Defaults to "Z" while the abscissa defaults to "X"; the toolbox cancels clicks that
        /// would give both axes the same name.
        /// </summary>
        public string OrdinateAxisName
        {
            get;
            set;
        } = "Z";

        public string AbscissaAxisName
        {
            get;
            set;
        } = "X";

        #endregion

        #region IWizardView implementation

        public string Header => LocalizationManager.GetLocalizedString("ISOTracerSetOriginViewHeader");

        public string WindowTitle => LocalizationManager.GetLocalizedString("ISOTracerSetOriginViewWindowTitle");

        public string Description => LocalizationManager.GetLocalizedString("ISOTracerSetOriginViewDescription");

        public bool CanSkipped => false;

        /// <summary>
        /// Ignores its argument and evaluates IsFinished each time it is called.
        /// </summary>
        public Predicate<object> CanGoToNextStep => _ => IsFinished;

        public UserControl WizardToolBox => m_SetOriginToolBox;

        /// <summary>
        /// Returns one shared object named ISOTracerFile that carries the file with the current
        /// origin stored in it.
        /// </summary>
        public SharedObject[] GetSharedObject()
        {
            if (m_ISOTracerFile == null)
            {
                m_ISOTracerFile = new ISOTracerFile();
            }

            // Stores the result of Origin.Clone() in the file, not the Origin instance that the
            // toolbox keeps editing.
            m_ISOTracerFile.CoordinateSystem.Origin = (Data.System.Origin)Origin.Clone();

            return new [] 
            { 
                new SharedObject()
                {
                    Object = m_ISOTracerFile,
                    PropertyName = nameof(ISOTracerFile)
                }
            };
        }

        /// <summary>
        /// Branches on the number of shared objects and expects the file as the first one; any
        /// other count, or a first object that is not an ISOTracerFile, changes nothing but the
        /// CanGoToNextStep notification.
        /// </summary>
        public void OnNavigateTo(int _CodeResult, SharedObject[] _Result)
        {
            if (_Result.Length == 2)
            {
                var isoTracerFile = _Result[0].Object as ISOTracerFile;
                if (isoTracerFile != null)
                {
                    m_ISOTracerFile = isoTracerFile;
                    DrawingCanvas.ISOTracerFile = m_ISOTracerFile;
                    // Gives the canvas the origin already stored in the file, so the step shows
                    // the origin that was set before.
                    DrawingCanvas.Origin = m_ISOTracerFile.CoordinateSystem.Origin;
                }
            }
            else if(_Result.Length == 1)
            {
                var isoTracerFile = _Result[0].Object as ISOTracerFile;
                if (isoTracerFile != null)
                {
                    m_ISOTracerFile = isoTracerFile;
                    if (BackgroundUtilities.GetBackgroundType(m_ISOTracerFile.FileName) == EnumBackgroundType.Dxf)
                    {
                    }
                    else
                    {
                        var backgroundType = BackgroundUtilities.GetBackgroundType(m_ISOTracerFile.FileName);
                        // The element is created for the BackgroundContent.Background slot and
                        // then placed in the canvas's own background content.
                        var displayElement = BackgroundUtilities.CreateBackgroundElement(BackgroundContent.Background, backgroundType, m_ISOTracerFile.FileName);

                        if (BackgroundUtilities.GetBackgroundType(m_ISOTracerFile.FileName) == EnumBackgroundType.Image)
                        {
                            var image = displayElement as Image;
                            if (image != null)
                            {
                                // Fits the image to the canvas height and keeps its aspect ratio,
                                // for example 800×600 on a 300-high canvas gives 400×300.
                                image.Width = image.ActualWidth / image.ActualHeight * DrawingCanvas.ActualHeight;
                                image.Height = DrawingCanvas.ActualHeight;
                            }
                        }
                        DrawingCanvas.BackgroundContent.Content = displayElement;
                    }
                }
            }


            // Raised on every path, so the wizard re-checks readiness after any navigation.
            OnPropertyChanged(nameof(CanGoToNextStep));
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Detaches the canvas handler before disposing the canvas.
        /// </summary>
        public void Dispose()
        {
            DrawingCanvas.PropertyChanged -= DrawingCanvasOnPropertyChanged;
            DrawingCanvas.Dispose();
        }

        #endregion
    }
}
