using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using ISOTracer.Data;
using ISOTracer.Data.Modes;
using ISOTracer.Data.Settings;
using ISOTracer.Drawing;
using ISOTracer.Events;
using ISOTracer.Functions;
using ISOTracer.MRU;
using ISOTracer.Package;
using ISOTracer.Parser;
using ISOTracer.Steps;
using ISOTracer.Windows;
using Obnotec.TISIS.Common.Utils;
using Obnotec.TISIS.Common.Windows;
using Obnotec.TISIS.Localization;

namespace ISOTracer
{
	/// <summary>
	/// Backs the main window with commands. File commands are handled here by working with the
	/// parser, the MRU list and StepManager. Drawing commands such as undo, clean or mode changes
	/// are only turned into events for the view to handle. HasChanged on the open file controls
	/// when saving is enabled and when closing asks the user first. StepManager is used without a
	/// null check, so it must be assigned before New, Close or Scale run.
	/// </summary>
	public class ISOTracerViewModel : INotifyPropertyChanged, IDisposable
	{
		private ISOTracerFile m_IsoTracerFile;
		private InfoPackage m_InfoPackage;

		public StepManager StepManager { get; set; }

		#region Functions

		public event EventHandler<FunctionEventArgs> DeletionFunctionRequested;
		public event EventHandler UpdateScalingRequested;

		public event EventHandler<ModeEventArgs> ModeChangeRequest;
		public event EventHandler<DrawModeEventArgs> DrawModeChangeRequest;
		public event EventHandler<BooleanEventArgs> AutomaticAnchorsChangeRequest;
		public event EventHandler<EventArgs> ScaleDrawingRequest;
		public event EventHandler<EventArgs> CleanRequest;
		public event EventHandler<EventArgs> RefreshRequest;
		public event EventHandler<EventArgs> UndoRequest;
		public event EventHandler<EventArgs> RedoRequest;
		public event EventHandler<ModeEventArgs> ToolBarUpdateRequest;
		public event EventHandler<BottomPaneInfoEventArgs> BottomPaneUpdateRequest;
		public event EventHandler<FunctionChangedEventArgs> FunctionChangedRequest;

		public ISOTracerViewModel()
		{
			Initialize();
		}

		private void Initialize()
		{
			NewFileCommand = new RelayCommand(_ => NewFile(), _ => true);
			OpenFileCommand = new RelayCommand(_FilePath => OpenFile(_FilePath), _ => true);
			// Save and Save As are enabled only while a file is open and has unsaved changes.
			SaveFileCommand = new RelayCommand(_ => SaveFile(), _ => ((ISOTracerFile != null) && ISOTracerFile.HasChanged));
			SaveAsFileCommand = new RelayCommand(_ =>
			{
				// SaveAsFile only picks the path and sets FileName. SaveFile then writes the file
				// without prompting again, because FileName is no longer empty.
				if (SaveAsFile())
				{
					SaveFile();
				}
			}, _ => ((ISOTracerFile != null) && ISOTracerFile.HasChanged));
			CloseFileCommand = new RelayCommand(_ => Close(), _ => ISOTracerFile != null);

			ChangeDrawModeRequestCommand = new RelayCommand(_DrawMode => ChangeDrawMode(_DrawMode), _ => true);
			AutomaticAnchorsChangeCommand  = new RelayCommand(_Value => ChangeAutomaticAnchorsState(_Value), _ => true);

			GenerateISOCodeCommand = new RelayCommand(_ => GenerateISOCode(), _ => ISOTracerFile != null);
			ScaleDrawingCommand = new RelayCommand(_ => ScaleDrawing(), _ => ISOTracerFile != null);
			CleanCommand = new RelayCommand(_ => CleanDrawing(), _ => ISOTracerFile != null);
			UndoCommand = new RelayCommand(_ => Undo(), _ => ISOTracerFile != null);
			RedoCommand = new RelayCommand(_ => Redo(), _ => ISOTracerFile != null);
			SettingsCommand = new RelayCommand(_ => OpenSettings(), _ => ISOTracerFile != null);
			ChangeModeCommand = new RelayCommand(RequestChangeMode, _ => ISOTracerFile != null);

			// Enabled for any IDrawableElement, but RequestDeleteFunction only raises the event
			// for a FunctionBase.
			RequestDeleteFunctionCommand = new RelayCommand(RequestDeleteFunction, _ => (ISOTracerFile != null) && _ is IDrawableElement);
		}

		#region Properties

		public ISOTracerFile ISOTracerFile
		{
			get { return m_IsoTracerFile; }
			// Also raises IsFileOpen, because that property is computed from this one.
			set
			{
				m_IsoTracerFile = value;
				OnPropertyChanged();
				OnPropertyChanged(nameof(IsFileOpen));
			}
		}

		public bool IsFileOpen
		{
			get { return ISOTracerFile != null; }
		}

		#endregion

		#endregion

		private void RequestChangeMode(object _Parameters)
		{
			// Expects exactly two items: an EnumModeType and an identifier whose ToString is used.
			// Any other shape is ignored, and a first item of another type makes the unboxing cast
			// throw.
			if (_Parameters is object[] a)
			{
				if (a.Length != 2) return;

				EnumModeType l_EnumModeType = (EnumModeType)(a[0]);

				string l_UserControlIdentifier = a[1].ToString();

				OnChangeModeRequest(new ModeEventArgs(l_EnumModeType, l_UserControlIdentifier));
			}
		}

		/// <summary>
		/// Subscribes to the shared DrawingSettings before showing the modal window, so a changed
		/// rounding value reaches the open file straight away.
		/// </summary>
		private void OpenSettings()
		{
			m_DrawingSettings = (DrawingSettings)SettingsManager.Instance[typeof(DrawingSettings)];
			m_DrawingSettings.PropertyChanged += DrawingSettingsOnPropertyChanged;

			Window l_SettingsWindow = new SettingsWindow
			{
				Owner       = System.Windows.Application.Current.MainWindow,
			};

			l_SettingsWindow.ShowDialog();
		}

		private void ChangeDrawMode(object _DrawMode)
		{
			// IsDefined accepts the enum value, its underlying integer or an exact-case name
			// string, and throws for other argument types. Parse then reads the ToString form
			// without regard to case.
			if (Enum.IsDefined(typeof(EnumDrawMode), _DrawMode))
			{
				EnumDrawMode l_EnumDrawMode = (EnumDrawMode)Enum.Parse(typeof(EnumDrawMode), _DrawMode.ToString(), true);
				OnDrawModeChangeRequest(new DrawModeEventArgs(l_EnumDrawMode));
			}
		}

		private void ChangeAutomaticAnchorsState(object _AutomaticAnchorModeEnable)
		{
			// Convert.ToBoolean reads "True" or "false" strings and turns any non-zero number into
			// true.
			OnAutomaticAnchorsChangeRequest(new BooleanEventArgs(Convert.ToBoolean(_AutomaticAnchorModeEnable)));
		}

		#region Commands

		protected DrawingSettings m_DrawingSettings;

		#region File Management

		public ICommand NewFileCommand { get; set; }
		public ICommand OpenFileCommand { get; set; }
		public ICommand SaveFileCommand { get; set; }
		public ICommand SaveAsFileCommand { get; set; }
		public ICommand CloseFileCommand { get; set; }
		public ICommand SettingsCommand { get; set; }
		public ICommand ChangeModeCommand { get; set; }
		public ICommand GenerateISOCodeCommand { get; set; }
		public ICommand ScaleDrawingCommand { get; set; }
		public ICommand CleanCommand { get; set; }
		public ICommand UndoCommand { get; set; }
		public ICommand RedoCommand { get; set; }
		public ICommand RequestDeleteFunctionCommand { get; set; }
		public ICommand ChangeDrawModeRequestCommand { get; set; }
		public ICommand AutomaticAnchorsChangeCommand { get; set; }

		private void NewFile()
		{
			// AskClose returns false when the user cancels or when saving the current file fails,
			// so the new drawing is not started.
			if (!AskClose()) return;

			// Steps back and then forward again with a StepResult of 0.
			StepManager.PreviousStep();
			StepManager.NextStep(new StepResult(0));
		}

		private void OpenFile(object _FilePath)
		{
			if (AskClose() == false) return;

			string l_FilePath = "";
			bool l_DoOpen = true;

			// A path parameter comes from the recent file list, and a missing file is removed from
			// that list. Without a parameter the path comes from ISOTracerManager, whose false
			// result stops the open.
			if (_FilePath != null)
			{
				l_FilePath = _FilePath.ToString();
				if (!File.Exists(l_FilePath))
				{
					var l_PopupWindow = new PopupWindow(LocalizationManager.GetLocalizedString("ISOTracerMRUFileNotExistText", false), LocalizationManager.GetLocalizedString("ISOTracerMRUFileNotExistTitle", false), MessageBoxButton.OK, MessageBoxImage.Information)
					{
						LocalizedNameYesButton = "ISOTracerPopupWindowYesButton",
						LocalizedNameNoButton = "ISOTracerPopupWindowNoButton",
						LocalizedNameOkButton = "ISOTracerPopupWindowOkButton",
						LocalizedNameCancelButton = "ISOTracerPopupWindowCancelButton"
					};
					l_PopupWindow.ShowDialog();

					MRUManager.InstanceOf.Remove(l_FilePath);
					return;
				}

			}
			else
			{
				l_DoOpen = ISOTracerManager.Instance.OpenFile(out l_FilePath);
			}

			if (l_DoOpen)
			{
				// The info package is kept so that later saves can write it back next to the
				// drawing.
				var l_IsotracerPackage = ISOTracerParser.Open(l_FilePath);
				m_InfoPackage = l_IsotracerPackage.InfoPackage;
				ISOTracerFile = l_IsotracerPackage.ISOTracerFile;


				MRUManager.InstanceOf.AddFile(l_FilePath);
			}
		}

		/// <summary>
		/// Returns false when the user cancels or the save fails, leaving the file open. On success
		/// it clears the file, which also clears IsFileOpen, and steps back.
		/// </summary>
		public bool Close()
		{
			if (!AskClose()) return false;

			ISOTracerFile = null;

			StepManager.PreviousStep();
			return true;
		}

		private void SaveFile()
		{
			// A drawing that has never been saved goes through Save As first; cancelling that
			// dialog aborts the whole save.
			if (string.IsNullOrEmpty(ISOTracerFile.FileName))
			{
				if (!SaveAsFile())
				{
					return;
				}
			}

			// The change flag is cleared before writing the file, so the saved drawing is stored
			// as unchanged; Save marks it as changed again when writing fails.
			ISOTracerFile.HasChanged = false;

			Save(ISOTracerFile.FileName);
		}

		private void Save(string _Path)
		{
			ISOTracerFile.FileName = _Path;
			// Stamped with local time on every save attempt, before the parser writes.
			m_InfoPackage.LastModifiedDate = DateTime.Now;
			if (!ISOTracerParser.Save(ISOTracerFile, m_InfoPackage)) ISOTracerFile.HasChanged = true;
			
			MRUManager.InstanceOf.AddFile(_Path);
		}

		private bool SaveAsFile()
		{
			string l_FilePath;
			// Only a chosen path replaces the info package with a freshly created one and sets
			// FileName; cancelling leaves both unchanged and returns false.
			if (ISOTracerManager.Instance.SaveAs(out l_FilePath))
			{
				m_InfoPackage = InfoPackage.Create();
				ISOTracerFile.FileName = l_FilePath;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true when no file is open, nothing changed, the user answers No, or the user
		/// answers Yes and the save succeeds. It returns false on Cancel, or when Yes leads to a
		/// failed or cancelled save.
		/// </summary>
		private bool AskClose()
		{
			if (ISOTracerFile != null && ISOTracerFile.HasChanged)
			{
				var l_PopupWindow = new PopupWindow(LocalizationManager.GetLocalizedString("ISOTracerSaveFileText", false), LocalizationManager.GetLocalizedString("ISOTracerSaveFileTitle", false), MessageBoxButton.YesNoCancel, MessageBoxImage.Question)
				{
					LocalizedNameYesButton = "ISOTracerPopupWindowYesButton",
					LocalizedNameNoButton = "ISOTracerPopupWindowNoButton",
					LocalizedNameOkButton = "ISOTracerPopupWindowOkButton",
					LocalizedNameCancelButton = "ISOTracerPopupWindowCancelButton"
				};
				l_PopupWindow.ShowDialog();

				if (l_PopupWindow.Result == MessageBoxResult.Cancel) return false;

				if (l_PopupWindow.Result == MessageBoxResult.Yes)
				{
					SaveFile();
					// HasChanged is still true here when the parser failed, or when the Save As
					// dialog was cancelled before the flag was cleared.
					if (ISOTracerFile.HasChanged) return false;
				}
			}

			return true;
		}

		#endregion Public Commands

		/// <summary>
		/// Parameters that are not a FunctionBase are ignored without any message.
		/// </summary>
		public void RequestDeleteFunction(object _Parameter)
		{
			FunctionBase l_Function = _Parameter as FunctionBase;
			if (l_Function != null) OnDeletionRequested(l_Function);
		}

		public void GenerateISOCode()
		{
			// Trims the generated code; a null result is passed on as null.
			Window l_ISOCodeWindow = new ISOCodeWindow(ISOTracerFile.ToCode()?.Trim())
			{
				Owner = System.Windows.Application.Current.MainWindow,
			};

			l_ISOCodeWindow.ShowDialog();
		}

		public void ScaleDrawing()
		{
			// Passes the open file to the Scaling step, wrapped with its property name so that
			// step can refer to it.
			StepManager.GoToStep(EnumStepView.Scaling, new StepResult(0, new SharedObject() { Object = ISOTracerFile, PropertyName = nameof(ISOTracerFile) }));
		}
		public void CleanDrawing()
		{
			OnCleanRequest(EventArgs.Empty);
		}
		
		public void Undo()
		{
			OnUndoRequest(EventArgs.Empty);
		}

		public void Redo()
		{
			OnRedoRequest(EventArgs.Empty);
		}

		/// <summary>
		/// These public forwarders let other components raise the view model's events for the view.
		/// </summary>
		public void UpdateToolBarRequest(ModeEventArgs _ModeEventArgs)
		{
			OnToolBarUpdateRequest(_ModeEventArgs);
		}

		public void UpdateAutomaticAnchorsRequest(BooleanEventArgs _BooleanEventArgs)
		{
			OnAutomaticAnchorsChangeRequest(_BooleanEventArgs);
		}

		public void UpdateBottomPaneRequest(BottomPaneInfoEventArgs _BottomPaneInfoEventArgs)
		{
			OnBottomPaneUpdateRequest(_BottomPaneInfoEventArgs);
		}

		public void UpdateFunctionType(FunctionBase _OldFunction, FunctionBase _NewFunction)
		{
			// The event arguments take the new function first and the old one second.
			OnFunctionChangedRequest(new FunctionChangedEventArgs(_NewFunction, _OldFunction));
		}
		
		#endregion Command

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion

		#region OnMethods
		protected virtual void OnDeletionRequested(FunctionBase _Element)
		{
			DeletionFunctionRequested?.Invoke(this, new FunctionEventArgs(_Element));
		}

		protected virtual void OnUpdateScalingRequested()
		{
			UpdateScalingRequested?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnChangeModeRequest(ModeEventArgs _E)
		{
			ModeChangeRequest?.Invoke(this, _E);
		}

		protected virtual void OnToolBarUpdateRequest(ModeEventArgs _E)
		{
			ToolBarUpdateRequest?.Invoke(this, _E);
		}

		protected virtual void OnBottomPaneUpdateRequest(BottomPaneInfoEventArgs _E)
		{
			BottomPaneUpdateRequest?.Invoke(this, _E);
		}

		protected virtual void OnFunctionChangedRequest(FunctionChangedEventArgs _E)
		{
			FunctionChangedRequest?.Invoke(this, _E);
		}

		protected virtual void OnDrawModeChangeRequest(DrawModeEventArgs _E)
		{
			DrawModeChangeRequest?.Invoke(this, _E);
		}

		protected virtual void OnAutomaticAnchorsChangeRequest(BooleanEventArgs _AutomaticAnchorModeEnable)
		{
			AutomaticAnchorsChangeRequest?.Invoke(this, _AutomaticAnchorModeEnable);
		}

		protected virtual void OnScaleDrawingRequest(EventArgs _E)
		{
			ScaleDrawingRequest?.Invoke(this, _E);
		}

		protected virtual void OnCleanRequest(EventArgs _E)
		{
			CleanRequest?.Invoke(this, _E);
		}

		protected virtual void OnRedoRequest(EventArgs _E)
		{
			RedoRequest?.Invoke(this, _E);
		}

		protected virtual void OnUndoRequest(EventArgs _E)
		{
			UndoRequest?.Invoke(this, _E);
		}

		#endregion OnMethods

		/// <summary>
		/// Changes made while no file is open are ignored and do not trigger a refresh.
		/// </summary>
		protected void DrawingSettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (m_IsoTracerFile == null)
				return;

			if (_E.PropertyName == nameof(DrawingSettings.RoundingValue))
			{
				// The cast to byte keeps only the low 8 bits, so a value of 3 gives 3 decimal
				// places and 256 gives 0.
				DrawingSettings l_DrawingSettings = (DrawingSettings) _Sender;

				ISOTracerFile.CoordinateSystem.DecimalPoint = (byte) l_DrawingSettings.RoundingValue;
				m_IsoTracerFile.CoordinateSystem.DecimalPoint = (byte) l_DrawingSettings.RoundingValue;
			}

			// Every settings property change, including rounding, asks the view to refresh,
			// passing the original change arguments.
			RefreshRequest?.Invoke(this, _E);
		}

		public void Dispose()
		{
			
		}
	}
}
