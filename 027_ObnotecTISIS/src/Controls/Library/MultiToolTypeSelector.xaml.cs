namespace Obnotec.TISIS.Controls.Library
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Markup;
	using Obnotec.DNCLib;
	using Obnotec.DNCLib.Part.Data;


	/// <summary>
	///     Interaction logic for MultiToolTypeSelector.xaml
	/// </summary>
	public partial class MultiToolTypeSelector : ToggleButton
													, IComponentConnector
	{
		/// <summary>
		///     Identifies the <see cref="ButtonImageToolType" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty ButtonImageToolTypeProperty
			= DependencyProperty.Register(
												 nameof(ButtonImageToolType)
												 , typeof(EnumToolType)
												 , typeof(MultiToolTypeSelector)
												 , new FrameworkPropertyMetadata(EnumToolType.Unknown
																				 , FrameworkPropertyMetadataOptions.None));


		/// <summary>
		///     Identifies the <see cref="SelectedOperationTypes" /> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedOperationTypesProperty
			= DependencyProperty.Register(
												 nameof(SelectedOperationTypes)
												 , typeof(IList<EnumOperationIcon>)
												 , typeof(MultiToolTypeSelector)
												 , new FrameworkPropertyMetadata(new List<EnumOperationIcon>()
																				 , FrameworkPropertyMetadataOptions.AffectsRender
																				   | FrameworkPropertyMetadataOptions.AffectsParentArrange
																				 , SelectedToolTypesPropertyChangedCallback));


		private IList<OperationTypeSelectionItem> m_OperationTypes;


		public MultiToolTypeSelector()
		{
			InitializeComponent();

			// The items must exist before any SelectedOperationTypes callback runs, because
			// UpdateOperationTypesSelection walks this collection.
			OperationTypes = new ObservableCollection<OperationTypeSelectionItem>();

			// initial part type selector list
			foreach(EnumOperationIcon value in (EnumOperationIcon[])EnumOperationIcon.GetValues(typeof(EnumOperationIcon)))
			{
				// OperationType is set before the handler is attached, so building the list never
				// touches SelectedOperationTypes.
				var item = new OperationTypeSelectionItem { OperationType = value };
				item.PropertyChanged += item_PropertyChanged;
				OperationTypes.Add(item);
			}

			// Each instance gets its own list so ticks never leak into other selectors.
			SetCurrentValue(SelectedOperationTypesProperty, new List<EnumOperationIcon>());
		}


		/// <summary>
		///     Has a value corresponding to the <see cref="EnumToolType" /> of the <see cref="Image" /> placed in the button.
		///     <remarks>Get or sets the dependency property for the <see cref="ButtonImageToolType" /> property.</remarks>
		/// </summary>
		public EnumToolType ButtonImageToolType
		{
			get => (EnumToolType)GetValue(ButtonImageToolTypeProperty);
			set => SetValue(ButtonImageToolTypeProperty, value);
		}


		/// <summary>
		/// Re-syncs every tick box with the assigned list and subscribes to its changes when it
		/// raises them.
		/// </summary>
		private static void SelectedToolTypesPropertyChangedCallback(DependencyObject _DependencyObject
																	 , DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			var control = (MultiToolTypeSelector)_DependencyObject;
			// A null new value skips the refresh and the subscription, so the ticks keep their
			// last state. A list that does not raise CollectionChanged is read once here; later
			// edits to it are not mirrored until another list is assigned.
			var selectedOperations = (IList<EnumOperationIcon>)_DependencyPropertyChangedEventArgs.NewValue;
			if(selectedOperations != null)
			{
				control.UpdateOperationTypesSelection();

				// The handler is added to each new list, and nothing here detaches it from the old
				// one, so an earlier list can still drive the ticks.
				if(selectedOperations is INotifyCollectionChanged)
				{
					(selectedOperations as INotifyCollectionChanged).CollectionChanged += control.MultiToolTypeSelector_CollectionChanged;
				}
			}
		}


		private void MultiToolTypeSelector_CollectionChanged(object sender
															 , NotifyCollectionChangedEventArgs e)
		{
			UpdateOperationTypesSelection();
		}


		/// <summary>
		/// Every item is set from the list, so types missing from it are unticked. Each item does a
		/// linear Contains on the list.
		/// </summary>
		private void UpdateOperationTypesSelection()
		{
			foreach(OperationTypeSelectionItem item in OperationTypes)
			{
				// Setting IsSelected raises item_PropertyChanged, which finds the list already
				// matching and does not edit it, so the two-way sync does not loop.
				if(SelectedOperationTypes.Contains(item.OperationType))
				{
					item.IsSelected = true;
				}
				else
				{
					item.IsSelected = false;
				}
			}
		}


		/// <summary>
		/// Mirrors a tick box into SelectedOperationTypes. The Contains checks keep the list free
		/// of duplicates and stop the CollectionChanged round trip from re-entering.
		/// </summary>
		private void item_PropertyChanged(object sender
										  , PropertyChangedEventArgs e)
		{
			if(sender is OperationTypeSelectionItem item)
			{
				// Any property change lands here, including OperationType set in the constructor;
				// at that point IsSelected is still false and the type is usually absent, so
				// nothing changes.
				if(item.IsSelected)
				{
					if(!SelectedOperationTypes.Contains(item.OperationType))
					{
						SelectedOperationTypes.Add(item.OperationType);
						return;
					}
				}
				else if(!item.IsSelected)
				{
					if(SelectedOperationTypes.Contains(item.OperationType))
					{
						bool returnVal = SelectedOperationTypes.Remove(item.OperationType);
					}
				}
			}
		}

		/// <summary>
		///     Gets or sets the list of the selected operation types.
		///     <remarks>Get or sets the dependency property for the <see cref="SelectedOperationTypes" /> property.</remarks>
		/// </summary>
		public IList<EnumOperationIcon> SelectedOperationTypes
		{
			get => (IList<EnumOperationIcon>)GetValue(SelectedOperationTypesProperty);
			set => SetValue(SelectedOperationTypesProperty, value);
		}


		/// <summary>
		///     Gets or sets the selectable operation types shown in the popup.
		/// </summary>
		public IList<OperationTypeSelectionItem> OperationTypes
		{
			get => m_OperationTypes;
			set
			{
				m_OperationTypes = value;
				OnPropertyChanged();
			}
		}


		private void ButtonSelectAll_OnClick(object _Sender
											 , RoutedEventArgs _E)
		{
			// Each assignment raises item_PropertyChanged, which adds the type to
			// SelectedOperationTypes one at a time, so a listening collection sees one change per
			// newly ticked type.
			foreach(OperationTypeSelectionItem operationTypeSelectionItem in OperationTypes)
			{
				operationTypeSelectionItem.IsSelected = true;
			}
		}


		private void ButtonSelectNone_OnClick(object _Sender
											  , RoutedEventArgs _E)
		{
			foreach(OperationTypeSelectionItem operationTypeSelectionItem in OperationTypes)
			{
				operationTypeSelectionItem.IsSelected = false;
			}
		}


		private void ButtonOK_OnClick(object _Sender
									  , RoutedEventArgs _E)
		{
			// The popup's IsOpen is bound two-way to IsChecked, so closing it also unchecks the
			// toggle button.
			SelectionPopup.IsOpen = false;
		}


		#region PropertyChanged member

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;


		/// <summary>Notifies of a property value change.</summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;

			handler?.Invoke(this
							, new PropertyChangedEventArgs(_PropertyName));
		}


		#endregion PropertyChanged member


		/// <summary>
		///     A selectable operation type shown in the popup.
		/// </summary>
		public class OperationTypeSelectionItem : INotifyPropertyChanged
		{
			private EnumOperationIcon m_operationType;

			private bool m_isSelected;


			public OperationTypeSelectionItem()
			{
			}


			public EnumOperationIcon OperationType
			{
				get => m_operationType;
				set
				{
					m_operationType = value;
					OnPropertyChanged();
				}
			}


			public bool IsSelected
			{
				get => m_isSelected;
				set
				{
					m_isSelected = value;
					OnPropertyChanged();
				}
			}


			#region INotifyPropertyChanged member

			/// <inheritdoc />
			public event PropertyChangedEventHandler PropertyChanged;


			/// <summary>Notifies of a property value change.</summary>
			protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
			{
				PropertyChangedEventHandler handler = PropertyChanged;

				handler?.Invoke(this
								, new PropertyChangedEventArgs(_PropertyName));
			}


			#endregion INotifyPropertyChanged member
		}
	}
}
