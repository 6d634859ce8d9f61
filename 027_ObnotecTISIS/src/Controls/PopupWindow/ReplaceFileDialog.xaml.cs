/*
 * A WPF dialog that asks whether to replace an existing work program file or save it under a new
 * name. It opens in replace mode, showing a message built from resource text 34 and the file name.
 * The first rename click switches to rename mode by swapping the two visibility properties, and
 * the second click closes the dialog. The window is its own DataContext, so bindings read FileName
 * and the validity properties, which the FileName setter re-raises on each edit. Yes and the
 * second rename click both return true, so callers tell them apart by RenameActive.
 */
using System;
using System.Windows;
using System.IO;
using System.ComponentModel;

using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls.PopupWindow
{
	public partial class ReplaceFileDialog : TISISWindow, INotifyPropertyChanged
	{
		private String m_FileName;
		private String m_OriginalFileName;
		private Visibility m_ReplaceModeVisibility;
		private Visibility m_RenameModeVisibility;
		private String m_Text;
		private Boolean m_RenameActive;

		public ReplaceFileDialog(String _FileName)
		{
			InitializeComponent();

			this.m_FileName         = _FileName;
			// Kept so IsValidFileName can reject a name the user has not changed.
			this.m_OriginalFileName = _FileName;
			this.RenameActive       = false;

			this.m_ReplaceModeVisibility = Visibility.Visible;
			this.m_RenameModeVisibility  = Visibility.Hidden;
			this.m_Text                  = String.Format(EnumTextRes.GetText(34), this.FileName);

			// Set last, because the fields above were assigned without change notifications and
			// the bindings must read their initial values.
			this.DataContext = this;
		}

		#region PROPERTY
		/// <summary>
		/// FileName을 판단 합니다.
		/// </summary>
		public Boolean IsValidFileName
		{
			get
			{
				// True only in rename mode, when no work program file of that name exists, the
				// name differs from the original, is non-empty and has no invalid file name
				// characters. For example, with original "a", typing "a" gives false and typing
				// "b" gives true if "b" does not exist.
				if (this.RenameModeVisibility == Visibility.Visible)
				{
					if (!this.IsFileAlreadyExist)
					{
						if (this.FileName != this.m_OriginalFileName)
						{
							if (!String.IsNullOrEmpty(this.FileName))
							{
								return this.FileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
							}
						}
						return false;
					}
					return false;
				}
				return false;
			}
		}

		/// <summary>
		/// 이동할 파일의 이름을 얻거나 설정합니다.
		/// </summary>
		public String FileName
		{
			get { return this.m_FileName; }
			set
			{
				this.m_FileName = value;
				this.OnPropertyChanged();
				this.OnPropertyChanged("IsValidFileName");
				this.OnPropertyChanged("IsFileAlreadyExist");
			}
		}

		/// <summary>
		/// Replace Mode 에서 활성화시킬 Control들이 보여주기 상태를 설정합니다.
		/// </summary>
		public Visibility ReplaceModeVisibility
		{
			get { return this.m_ReplaceModeVisibility; }
			private set
			{
				this.m_ReplaceModeVisibility = value;
				this.OnPropertyChanged();
				this.OnPropertyChanged();
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Rename Mode 에서 활성화시킬 Control들이 보여주기 상태를 설정합니다.
		/// </summary>
		public Visibility RenameModeVisibility
		{
			get { return this.m_RenameModeVisibility; }
			private set
			{
				this.m_RenameModeVisibility = value;
				this.OnPropertyChanged();
				this.OnPropertyChanged();
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// 이름을 바꾸려고 할때의 상태를 판단합니다. UI상태
		/// 
		/// True이면 Rename모드에서 진입한것
		/// </summary>
		public Boolean RenameActive
		{
			get { return this.m_RenameActive; }
			// Raises no change notification, so bindings to it do not update.
			private set { this.m_RenameActive = value; }
		}

		/// <summary>
		/// Text Box에 입력받는 새로운 이름을 얻거나 설정합니다.
		/// </summary>
		public String Text
		{
			get { return this.m_Text; }
			set
			{
				this.m_Text = value;
				this.OnPropertyChanged();
			}
		}

		public Boolean IsFileAlreadyExist
		{
			get
			{
				// The extension is replaced with the document extension before the check, so
				// "job.txt" tests for "job" plus FILE_EXTENSION in the configured work program
				// folder.
				return File.Exists(Path.Combine(EnvironmentConfiguration.RESOURCE.GetConfigurationPath(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.WorkProgram), Path.ChangeExtension(this.FileName, WorkProgramDocument.FILE_EXTENSION)));
			}
		}
		#endregion

		#region METHOD
		#region PRIVATE
		private void NoButtonOnClick(Object _Sender, RoutedEventArgs _E)
		{
			this.DialogResult = false;
		}
		private void YesButtonOnClick(Object _Sender, RoutedEventArgs _E)
		{
			this.DialogResult = true;
		}
		private void RenameButtonOnClick(Object _Sender, RoutedEventArgs _E)
		{
			// The first click only switches to rename mode and leaves the dialog open.
			if (!this.RenameActive)
			{
				this.Text                  = EnumTextRes.GetText(36);
				this.RenameActive          = true;
				this.ReplaceModeVisibility = Visibility.Hidden;
				this.RenameModeVisibility  = Visibility.Visible;
				// Moves keyboard focus to the name box so the user can type at once.
				System.Windows.Input.InputManager.Current.PrimaryKeyboardDevice.Focus(fileNameTextBox);
				return;
			}

			this.DialogResult = true;
		}
		#endregion

		#region INotifyPropertyChanged members
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
		{
			// Copied to a local so that a handler removed between the null check and the call
			// cannot leave a null delegate.
			var propertyChanged = this.PropertyChanged;
			if (null == propertyChanged)
			{
				return;
			}

			propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion
		#endregion
	}
}
