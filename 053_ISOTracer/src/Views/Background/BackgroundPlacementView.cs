/*
 * Wizard step for placing a background under the drawing area. It shows a BackgroundControl as its
 * content and offers a separate toolbox whose DataContext is this view. BackgroundPlacement passes
 * through to the control and raises change notifications, including changes the control reports
 * while the view is loaded. When the wizard asks for shared objects, the current placement becomes
 * an image background and origin inside an ISOTracerFile, which is passed on together with the
 * control's additional view info.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Controls.Background;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.Data.Background;
using ISOTracer.Steps;
using Obnotec.TISIS.Localization;

namespace ISOTracer.Views.Background
{
	public class BackgroundPlacementView : UserControl, IWizardView, INotifyPropertyChanged
	{
		#region Fields
		/// <summary>
		/// Built in code rather than in markup and handed to the wizard through WizardToolBox.
		/// </summary>
		private BackgroundPlacementToolBox m_BackgroundPlacementToolBox;
		private ImageBackground m_ImageBackground;
		private BackgroundControl m_BackgroundControl;
		/// <summary>
		/// Reset and Recenter replace this file rather than changing it. Each time, a fresh file
		/// marked HasChanged drops any background or origin written earlier by GetSharedObject.
		/// </summary>
		private ISOTracerFile m_ISOTracerFile;
		#endregion

		#region Constructors
		public BackgroundPlacementView()
		{
			// The control's PropertyChanged is attached on Loaded and detached on Unloaded and in
			// Dispose, so the relay runs only while the view is in the visual tree.
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;

			m_BackgroundControl = new BackgroundControl();

			m_BackgroundPlacementToolBox = new BackgroundPlacementToolBox
			{
				DataContext = this
			};

			m_ISOTracerFile = new ISOTracerFile();
			Content = m_BackgroundControl;
		}

		#endregion

		#region Events
		private void OnUnloaded(object _Sender, RoutedEventArgs _E)
		{
			m_BackgroundControl.PropertyChanged -= BackgroundControlOnPropertyChanged;
		}

		private void OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			m_BackgroundControl.PropertyChanged += BackgroundControlOnPropertyChanged;
		}

		/// <summary>
		/// Only BackgroundPlacement is relayed. Bindings on this view then also update when the
		/// control changes the placement itself, for example through dragging.
		/// </summary>
		private void BackgroundControlOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (_E.PropertyName == "BackgroundPlacement")
			{
				OnPropertyChanged("BackgroundPlacement");
			}
		}
		#endregion

		#region Properties
		public BackgroundPlacement BackgroundPlacement
		{
			get { return m_BackgroundControl.BackgroundPlacement; }
			set
			{
				// The notification is raised even when the same value is assigned again.
				m_BackgroundControl.BackgroundPlacement = value;
				OnPropertyChanged("BackgroundPlacement");
			}
		}

		#endregion

		#region Public methods
		public void Reset()
		{
			if(m_ISOTracerFile != null)
			{
				m_ISOTracerFile = new ISOTracerFile {HasChanged = true};
			}

			// The control is reset first, so the notification below reports the placement as it is
			// after the reset.
			m_BackgroundControl.Reset();
			OnPropertyChanged("BackgroundPlacement");
		}

		public void Recenter()
		{
			if (m_ISOTracerFile != null)
			{
				m_ISOTracerFile = new ISOTracerFile { HasChanged = true };
			}

			m_BackgroundControl.Recenter();
			OnPropertyChanged("BackgroundPlacement");
		}
		#endregion

		#region Steps.IStepView properties
		public string WindowTitle
		{
			get
			{
				return LocalizationManager.GetLocalizedString("ISOTracerBackgroundViewWindowTitle");
			}
		}
		#endregion

		#region Steps.IWizardView properties
		public string Header
		{
			get
			{
				return LocalizationManager.GetLocalizedString("ISOTracerBackgroundViewHeader");
			}
		}

		public string Description
		{
			get
			{
				return LocalizationManager.GetLocalizedString("ISOTracerBackgroundViewDescription");
			}
		}

		/// <summary>
		/// The step is optional, and CanGoToNextStep accepts any argument, so moving forward is
		/// never blocked by validation.
		/// </summary>
		public bool CanSkipped
		{
			get
			{
				return true;
			}
		}

		public Predicate<object> CanGoToNextStep
		{
			get
			{
				return _ => true;
			}
		}

		public UserControl WizardToolBox
		{
			get
			{
				return m_BackgroundPlacementToolBox;
			}
		}
		#endregion

		#region Steps.IStepView methods
		/// <summary>
		/// With a placement present, the background is generated again on every call, and the
		/// origin is written only if the control reports one. With no placement, the file goes on
		/// unchanged. The next step finds the file by the PropertyName "ISOTracerFile", so that
		/// string must match on both sides.
		/// </summary>
		public SharedObject[] GetSharedObject()
		{
			if (m_BackgroundControl.BackgroundPlacement != null)
			{
				m_ImageBackground = m_BackgroundControl.GenerateBackground();
				m_ISOTracerFile.Background = m_ImageBackground;

				Point? originPoint = m_BackgroundControl.GetOrigin();

				if (originPoint != null)
				{
					// Converts the WPF point into the data layer's own Point type.
					m_ISOTracerFile.CoordinateSystem.Origin = new ISOTracer.Data.System.Origin { Point = new ISOTracer.Data.System.Point(originPoint.Value.X, originPoint.Value.Y) };
				}
			}

			return new[]
			{
				new SharedObject() { Object = m_ISOTracerFile, PropertyName = "ISOTracerFile" },
				new SharedObject() { Object = m_BackgroundControl.GetAdditionalInfo(), PropertyName = "IAdditionalViewInfo" }
			};
		}

		/// <summary>
		/// Unlike GetSharedObject, this returns only the file, without the control's additional
		/// view info.
		/// </summary>
		public SharedObject[] GetFinalResult()
		{
			return new[]
			{
				new SharedObject() { Object = m_ISOTracerFile, PropertyName = "ISOTracerFile" },
			};
		}

		/// <summary>
		/// Results coming back into this step are ignored.
		/// </summary>
		public void OnNavigateTo(int _CodeResult, SharedObject[] _Result)
		{
		}
		#endregion

		#region IDisposable methods
		public void Dispose()
		{
			m_BackgroundControl.PropertyChanged -= BackgroundControlOnPropertyChanged;
		}
		#endregion

		#region INotifyPropertyChanged methods
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the name when the method is called from a property without an
		/// argument. The calls in this class pass names explicitly.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion

	}
}
