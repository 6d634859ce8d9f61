/*
 * A WPF control that shows an ISO assistant's parameters and tracks which one has keyboard focus.
 * Focus handlers on each parameter's ContentControl set CurrentAssistantParameter and raise
 * PropertyChanged for it. On losing focus, they also restore the parameter's default text. Enabled
 * follows the EditISOCode right: it is read in the constructor and re-read whenever the shared
 * rights manager raises PropertyChanged. Dispose removes that subscription, which otherwise keeps
 * this control referenced by the manager.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAssistant;
using TISIS.UserRights;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
	using UserRightsManager = global::TISIS.UserRights.Data.UserRightsManager;
	using Keyboard = System.Windows.Input.Keyboard;
	public partial class GenericISOAssistantControl : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Defaults to null, and a new assistant triggers a re-render.
		/// </summary>
		[SuppressMessage("ReSharper", "InconsistentNaming")]
		public static readonly DependencyProperty ISOAssistantProperty = DependencyProperty.Register (nameof(ISOAssistant)
		                                                                                              , typeof(ISOAssistantBase)
		                                                                                              , typeof (GenericISOAssistantControl)
		                                                                                              , new FrameworkPropertyMetadata (null, FrameworkPropertyMetadataOptions .AffectsRender));

		public bool Enabled { get; set; }

		public ISOAssistantBase ISOAssistant { get { return (ISOAssistantBase)GetValue(ISOAssistantProperty); } set { SetValue(ISOAssistantProperty, value); } }

		public AssistantParameter CurrentAssistantParameter
		{
			get
			{
				return _currentAssistantParameter;
			}
			set
			{
				_currentAssistantParameter = value;
				// CallerMemberName supplies "CurrentAssistantParameter" as the property name.
				OnPropertyChanged ();
			}
		}
		AssistantParameter _currentAssistantParameter;

		public bool ImageCollapsingAvailable
		{
			get
			{
				return _imageCollapsingAvailable;
			}
			set
			{
				_imageCollapsingAvailable = value;
			}
		}
		bool _imageCollapsingAvailable;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			// Copying to a local keeps a handler removed on another thread from nulling the event
			// between the check and the call.
			PropertyChangedEventHandler handler = PropertyChanged;
			handler?.Invoke (this, new PropertyChangedEventArgs (_PropertyName));
		}

		private void ParameterOnGotFocus(object _Sender, RoutedEventArgs _E)
		{
			// Only a ContentControl whose Content is an AssistantParameter changes the selection,
			// and other senders are ignored.
			ContentControl content = _Sender as ContentControl;
			if (content != null)
			{
				if (content.Content != null)
				{
					AssistantParameter param = content.Content as AssistantParameter;
					if (param != null)
					{
						CurrentAssistantParameter = param;
					}
				}
			}
		}

		private void ParameterOnLostFocus(object _Sender,RoutedEventArgs _E)
		{
			// The current parameter is cleared only once keyboard focus has left the whole
			// control.
			if (!IsKeyboardFocusWithin)
				CurrentAssistantParameter = null;

			ContentControl content = _Sender as ContentControl;
			if (content != null)
			{
				if (content.Content != null)
				{
					AssistantParameter param = content.Content as AssistantParameter;
					// Parameters without DefaultText are left unchanged. An editable one gets
					// DefaultText back only if its value is "", while a non-editable one is always
					// reset to it.
					if (param?.DefaultText != null)
					{
						if (param.IsEditable)
						{
							if (param.Value.Value == "")
								param.Value.Value = param.DefaultText;
						}
						else
						{
							param.Value.Value = param.DefaultText;
						}
					}

				}
			}
		}
		public void Dispose()
		{
			if (IsKeyboardFocusWithin)
				Keyboard.ClearFocus ();
			UserRightsManager.InstanceOf().PropertyChanged -= UserRightsManagerOnRightsChanged;
		}

		public GenericISOAssistantControl()
		{
			// Set before InitializeComponent so the value is already true when the markup loads.
			ImageCollapsingAvailable = true;
			InitializeComponent();
			Enabled = UserRightsManager.InstanceOf().IsRightAllowed(UserRightsEnum.EditISOCode);
			UserRightsManager.InstanceOf().PropertyChanged += UserRightsManagerOnRightsChanged;
		}
		private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _E)
		{
			// Any property change on the manager causes the right to be re-read, whichever
			// property changed.
			Enabled = UserRightsManager.InstanceOf().IsRightAllowed(UserRightsEnum.EditISOCode);
		}
	}
}
