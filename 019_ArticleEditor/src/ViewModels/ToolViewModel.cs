/*
 * Wraps a Tool model for editing. It shows the tool's geometry values in the unit chosen in the
 * settings, while the model keeps millimetres. It keeps channel view models and the tool's
 * GhostChannels list in step in both directions, and mirrors ToolNumbering as a validated
 * AttachmentPointNumber that also sets a localized Title. Several handlers are detached around
 * their own writes so that model and view model updates don't bounce back and forth. Dispose
 * detaches from settings, localization, tool, geometry and channel events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Common;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Package.Model;
using ArticleEditor.Model;
using ArticleEditor.Validation;

namespace ArticleEditor.ViewModels
{
	public class ToolViewModel : ViewModelBase
	{
		private Tool mTool;
		/// <summary>
		/// Cached copy of the Unit setting used by every conversion below;
		/// Singleton_PropertyChanged refreshes it.
		/// </summary>
		private EnumUnit mUnit;
		private string mTitle;
		private ToolHolderFixationPointViewModel mToolHolderFixationPointViewModel;
		private ObservableCollection<ChannelViewModel> mChannelViewModels;
		/// <summary>
		/// Null when the tool has no positive numbering or a negative value was entered.
		/// </summary>
		private int? mAttachmentPointNumber;


		/// <summary>
		/// ToolHolderFixationPointViewModel must be assigned before InitializeChannelViewModels,
		/// which reads its machine type and channel. Tool must be assigned before it too, because
		/// selecting the own channel writes to Tool.GhostChannels.
		/// </summary>
		public ToolViewModel(Tool _Tool, ToolHolderFixationPointViewModel _ToolHolderFixationPointViewModel)
		{
			ToolHolderFixationPointViewModel = _ToolHolderFixationPointViewModel;
			Tool = _Tool;


			#region Create channels

			// Must run before OnGhostChannelsChanged below, which looks channels up in
			// ChannelViewModels.
			InitializeChannelViewModels();

			#endregion


			#region Get value of geometries

			if (Tool != null)
			{
				// Guarantees a first geometry, since the Tool geometry properties, this
				// subscription and Dispose all index Geometries[0].
				if (Tool.Geometries.Count <= 0)
				{
					Tool.Geometries.Add(new Geometry());
				}

				Tool.Geometries[0].PropertyChanged += Tool_PropertyChanged;
				Tool.MachineGeometry.PropertyChanged += ToolMachineGeometry_PropertyChanged;
				// Selects the channel view models whose numbers are already in the ghost list,
				// with the write-back handler suspended.
				OnGhostChannelsChanged(Tool.GhostChannels, true);

				// A numbering of 0 or less becomes null, so the title shows an empty placeholder.
				if (Tool.ToolNumbering > 0)
				{
					AttachmentPointNumber = Tool.ToolNumbering;
				}
				else
				{
					AttachmentPointNumber = null;
				}
			}

			#endregion


			mUnit = Properties.Settings.Default.Unit;

			Properties.Settings.Default.PropertyChanged += Singleton_PropertyChanged;
			LocalizationManager.LanguageChanged += LocalizationManager_LanguageChanged;
			if (Tool != null)
			{
				// Removing first keeps this instance from being subscribed twice.
				Tool.GhostChannels.CollectionChanged -= GhostChannels_CollectionChanged;
				Tool.GhostChannels.CollectionChanged += GhostChannels_CollectionChanged;
			}

			UpdateTitle();
		}


		public override void Dispose()
		{
			Properties.Settings.Default.PropertyChanged -= Singleton_PropertyChanged;
			LocalizationManager.LanguageChanged -= LocalizationManager_LanguageChanged;


			if (Tool != null)
			{
				Tool.GhostChannels.CollectionChanged -= GhostChannels_CollectionChanged;
				Tool.PropertyChanged -= Tool_AttachmentPointNumber_PropertyChanged;
				Tool.Geometries[0].PropertyChanged -= Tool_PropertyChanged;
				Tool.MachineGeometry.PropertyChanged -= ToolMachineGeometry_PropertyChanged;
			}


			// Each channel view model is owned by this instance and disposed with it.
			foreach (var mChannelViewModel in mChannelViewModels)
			{
				mChannelViewModel.PropertyChanged -= ChannelViewModel_PropertyChanged;
				mChannelViewModel.Dispose();
			}
		}


		/// <summary>
		/// The copy gets a cloned tool and a cloned fixation point, so its channels are rebuilt
		/// from the clone and share no handlers with this instance.
		/// </summary>
		public override object Clone()
		{
			var NewTool = (Tool)Tool.Clone();
			var NewToolViewModel = new ToolViewModel(NewTool, (ToolHolderFixationPointViewModel)ToolHolderFixationPointViewModel.Clone());
			NewToolViewModel.Tool = NewTool;

			return NewToolViewModel;
		}


		/// <summary>
		/// Copies scalar settings and geometry values index by index. The target must have at least
		/// as many Geometries and PresetterGeometries as this tool, or the indexing fails.
		/// BAxisGeometry and GhostChannels are not copied. Writes go to the target's model objects,
		/// so the target's own handlers raise its change notifications.
		/// </summary>
		public void CopyValuesTo(ToolViewModel _TargetToolViewModel)
		{
			var TargetTool = _TargetToolViewModel.Tool;

			TargetTool.IsActive = Tool.IsActive;
			TargetTool.IsRotating = Tool.IsRotating;
			TargetTool.RotationRatio = Tool.RotationRatio;
			TargetTool.ToolType = Tool.ToolType;
			TargetTool.ToolNumbering = Tool.ToolNumbering;

			TargetTool.MachineGeometry.XGeometry = Tool.MachineGeometry.XGeometry;
			TargetTool.MachineGeometry.YGeometry = Tool.MachineGeometry.YGeometry;
			TargetTool.MachineGeometry.ZGeometry = Tool.MachineGeometry.ZGeometry;


			for (int i = 0; i < Tool.Geometries.Count; i++)
			{
				var mGeometry = Tool.Geometries[i];

				var TargetGeometry = TargetTool.Geometries[i];
				TargetGeometry.XGeometry = mGeometry.XGeometry;
				TargetGeometry.YGeometry = mGeometry.YGeometry;
				TargetGeometry.ZGeometry = mGeometry.ZGeometry;
				TargetGeometry.FourthGeometry = mGeometry.FourthGeometry;
				TargetGeometry.Quadrant = mGeometry.Quadrant;
				TargetGeometry.Radius = mGeometry.Radius;
			}

			for (int i = 0; i < Tool.PresetterGeometries.Count; i++)
			{
				var mGeometry = Tool.PresetterGeometries[i];

				var TargetGeometry = TargetTool.PresetterGeometries[i];
				TargetGeometry.XGeometry = mGeometry.XGeometry;
				TargetGeometry.YGeometry = mGeometry.YGeometry;
				TargetGeometry.ZGeometry = mGeometry.ZGeometry;
				TargetGeometry.FourthGeometry = mGeometry.FourthGeometry;
				TargetGeometry.Quadrant = mGeometry.Quadrant;
				TargetGeometry.Radius = mGeometry.Radius;
			}
		}


		#region Channels

		/// <summary>
		/// Builds one channel per channel of the machine type, numbered from 1. Only the fixation
		/// point's channel is enabled and selected. Example: with 3 channels and fixation channel
		/// 2, channels 1 and 3 are disabled and unselected.
		/// </summary>
		private void InitializeChannelViewModels()
		{
			ChannelViewModels = new ObservableCollection<ChannelViewModel>();
			var mMachineType = ToolHolderFixationPointViewModel.ToolHolderViewModel.ToolSupport.MachineType;

			for (int i = 0; i < MachineHelper.GetChannelNumber(mMachineType); i++)
			{
				bool disabled = ToolHolderFixationPointViewModel.Channel != i + 1;
				bool selected = !disabled;
				var mChannelViewModel = new ChannelViewModel(i + 1, selected, disabled, this);
				mChannelViewModel.PropertyChanged += ChannelViewModel_PropertyChanged;
				// Assigning Selected after subscribing goes through
				// ChannelViewModel_PropertyChanged, which adds the number to GhostChannels if the
				// setter raises the change.
				if (!disabled)
				{
					mChannelViewModel.Selected = selected;
				}
				ChannelViewModels.Add(mChannelViewModel);
			}
		}

		#endregion


		#region makeSureSettermetryChangesAreAlsoSeenByViewModel

		/// <summary>
		/// Any MachineGeometry change re-raises all three Article properties, whichever axis
		/// changed.
		/// </summary>
		private void ToolMachineGeometry_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.PerformPropertyChangeWithoutCommand(nameof(ArticleXGeometry));
			this.PerformPropertyChangeWithoutCommand(nameof(ArticleYGeometry));
			this.PerformPropertyChangeWithoutCommand(nameof(ArticleZGeometry));
		}


		/// <summary>
		/// Listens on Geometries[0] only, so changes to other geometries raise nothing here.
		/// </summary>
		private void Tool_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.PerformPropertyChangeWithoutCommand(nameof(ToolXGeometry));
			this.PerformPropertyChangeWithoutCommand(nameof(ToolYGeometry));
			this.PerformPropertyChangeWithoutCommand(nameof(ToolZGeometry));
		}

		#endregion


		#region UnitConversion

		/// <summary>
		/// A unit switch re-raises all nine converted properties so that bindings read them again
		/// in the new unit.
		/// </summary>
		private void Singleton_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Properties.Settings.Unit))
			{
				mUnit = Properties.Settings.Default.Unit;
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleXGeometry));
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleYGeometry));
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleZGeometry));

				this.PerformPropertyChangeWithoutCommand(nameof(ToolXGeometry));
				this.PerformPropertyChangeWithoutCommand(nameof(ToolYGeometry));
				this.PerformPropertyChangeWithoutCommand(nameof(ToolZGeometry));

				this.PerformPropertyChangeWithoutCommand(nameof(ArticleBAxisXGeometry));
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleBAxisYGeometry));
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleBAxisZGeometry));
			}
		}


		/// <summary>
		/// Example: 25.4 mm is shown as 1 when the unit is INCH; any other unit passes the value
		/// through.
		/// </summary>
		private double UnitConversionForDisplaying(double _Value, EnumUnit _Unit)
		{
			if (_Unit == EnumUnit.INCH)
			{
				return UnitTools.MillimetreToInch(_Value);
			}

			return _Value;
		}


		/// <summary>
		/// Inverse of UnitConversionForDisplaying: inch input is turned back into millimetres
		/// before it reaches the model.
		/// </summary>
		private double UnitConversionForSaving(double _Value, EnumUnit _Unit)
		{
			if (_Unit == EnumUnit.INCH)
			{
				return UnitTools.InchToMillimetre(_Value);
			}

			return _Value;
		}

		#endregion


		#region Channels

		/// <summary>
		/// Numbers with no matching channel view model are ignored.
		/// </summary>
		private void OnGhostChannelsChanged(IList<int> _ChannelNumbers, bool _Select)
		{
			foreach (var mChannelNumber in _ChannelNumbers)
			{
				var mChannelViewModel = ChannelViewModels.FirstOrDefault(e => e.Number == mChannelNumber);

				if (mChannelViewModel != null)
				{
					//Remove event handler to prevent collection from being further updated
					mChannelViewModel.PropertyChanged -= ChannelViewModel_PropertyChanged;
					mChannelViewModel.Selected = _Select;
					mChannelViewModel.PropertyChanged += ChannelViewModel_PropertyChanged;
				}
			}
		}


		/// <summary>
		/// Only changes to Selected matter; other property changes leave the ghost list alone.
		/// </summary>
		private void ChannelViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Selected")
			{
				//Remove event handler to prevent infinite loop
				Tool.GhostChannels.CollectionChanged -= GhostChannels_CollectionChanged;

				// The Contains check below keeps a channel number from being added twice.
				if (sender is ChannelViewModel mChannelViewModel)
				{
					if (mChannelViewModel.Selected)
					{
						if (!Tool.GhostChannels.Contains(mChannelViewModel.Number))
						{
							Tool.GhostChannels.Add(mChannelViewModel.Number);
						}
					}
					else
					{
						Tool.GhostChannels.Remove(mChannelViewModel.Number);
					}
				}

				Tool.GhostChannels.CollectionChanged += GhostChannels_CollectionChanged;
			}
		}

		#endregion


		#region Attachment point number

		/// <summary>
		/// Only Add and Remove are mirrored; Reset, Replace and Move leave the channel selections
		/// as they are.
		/// </summary>
		private void GhostChannels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				OnGhostChannelsChanged(new List<int>(e.NewItems.Cast<int>()), true);
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				OnGhostChannelsChanged(new List<int>(e.OldItems.Cast<int>()), false);
			}
		}


		private void UpdateTitle()
		{
			// The attachment number fills the localized format's placeholder; null gives an empty
			// text.
			Title = string.Format(LocalizationManager.GetLocalizedString("Articles.ToolPointNumber", true), AttachmentPointNumber);
			this.PerformPropertyChangeWithoutCommand(nameof(Title));
		}


		/// <summary>
		/// Passes numbering changes made directly on the model into AttachmentPointNumber, which
		/// validates them again and updates the title.
		/// </summary>
		private void Tool_AttachmentPointNumber_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Tool.ToolNumbering))
			{
				AttachmentPointNumber = Tool.ToolNumbering;
			}
		}

		#endregion


		private void LocalizationManager_LanguageChanged(object sender, EventArgs e)
		{
			UpdateTitle();
		}


		[Required(ErrorMessage = "Validation.AttachmentPointNumber.Required", TranslateErrorMessage = true)]
		[Range(0, 999, ErrorMessage = "Validation.AttachmentPointNumber.MustBeInRange", TranslateErrorMessage = true)]
		public int? AttachmentPointNumber
		{
			get { return mAttachmentPointNumber; }
			set
			{
				// A negative entry is stored as null, but validation still receives the raw value.
				// Example: -5 is stored as null and checked as -5.
				mAttachmentPointNumber = (value > -1) ? value : null;
				this.PerformPropertyChangeWithoutCommand(nameof(AttachmentPointNumber));

				// Only a non-null value that ValidateProperty accepts reaches Tool.ToolNumbering.
				// The model handler is detached during that write so it doesn't call this setter
				// again.
				if (ValidateProperty(value, nameof(AttachmentPointNumber)))
				{
					if (mAttachmentPointNumber != null)
					{
						Tool.PropertyChanged -= Tool_AttachmentPointNumber_PropertyChanged;
						Tool.ToolNumbering = AttachmentPointNumber.Value;
						Tool.PropertyChanged += Tool_AttachmentPointNumber_PropertyChanged;
					}
				}

				// Runs even when validation fails, so the title always shows the value that was
				// stored.
				UpdateTitle();
			}
		}


		#region bindings

		/// <summary>
		/// The B-axis properties are re-raised only on a unit change; their setters raise nothing
		/// themselves.
		/// </summary>
		public double ArticleBAxisXGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.BAxisGeometry.XGeometry, mUnit);
			}
			set
			{
				Tool.BAxisGeometry.XGeometry = UnitConversionForSaving(value, mUnit);
			}
		}


		public double ArticleBAxisYGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.BAxisGeometry.YGeometry, mUnit);
			}
			set
			{
				Tool.BAxisGeometry.YGeometry = UnitConversionForSaving(value, mUnit);
			}
		}


		public double ArticleBAxisZGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.BAxisGeometry.ZGeometry, mUnit);
			}
			set
			{
				Tool.BAxisGeometry.ZGeometry = UnitConversionForSaving(value, mUnit);
			}
		}


		/// <summary>
		/// This setter raises nothing itself; its notification depends on the MachineGeometry
		/// handler.
		/// </summary>
		public double ArticleXGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.MachineGeometry.XGeometry, mUnit);
			}
			set
			{
				Tool.MachineGeometry.XGeometry = UnitConversionForSaving(value, mUnit);
			}
		}


		public double ArticleYGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.MachineGeometry.YGeometry, mUnit);
			}
			set
			{
				Tool.MachineGeometry.YGeometry = UnitConversionForSaving(value, mUnit);
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleYGeometry));
			}
		}


		public double ArticleZGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.MachineGeometry.ZGeometry, mUnit);
			}
			set
			{
				Tool.MachineGeometry.ZGeometry = UnitConversionForSaving(value, mUnit);
				this.PerformPropertyChangeWithoutCommand(nameof(ArticleZGeometry));
			}
		}


		public double ToolXGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.Geometries[0].XGeometry, mUnit);
			}
			set
			{
				Tool.Geometries[0].XGeometry = UnitConversionForSaving(value, mUnit);
				this.PerformPropertyChangeWithoutCommand(nameof(ToolXGeometry));
			}
		}


		public double ToolYGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.Geometries[0].YGeometry, mUnit);
			}
			set
			{
				Tool.Geometries[0].YGeometry = UnitConversionForSaving(value, mUnit);
				this.PerformPropertyChangeWithoutCommand(nameof(ToolYGeometry));
			}
		}


		public double ToolZGeometry
		{
			get
			{
				return UnitConversionForDisplaying(Tool.Geometries[0].ZGeometry, mUnit);
			}
			set
			{
				Tool.Geometries[0].ZGeometry = UnitConversionForSaving(value, mUnit);
				this.PerformPropertyChangeWithoutCommand(nameof(ToolZGeometry));
			}
		}


		/// <summary>
		/// Moves only the numbering subscription from the old tool to the new one. Geometry and
		/// ghost-channel subscriptions made in the constructor stay on the tool that was set there.
		/// </summary>
		public Tool Tool
		{
			get
			{
				return mTool;
			}
			set
			{
				//Listen to Tool number changes and update title
				if (mTool != null)
				{
					mTool.PropertyChanged -= Tool_AttachmentPointNumber_PropertyChanged;
				}
				mTool = value;

				if (mTool != null)
				{
					mTool.PropertyChanged += Tool_AttachmentPointNumber_PropertyChanged;
				}

				this.PerformPropertyChangeWithoutCommand(nameof(Tool));
			}
		}


		public string Title
		{
			get
			{
				return mTitle;
			}
			set
			{
				mTitle = value;
				this.PerformPropertyChangeWithoutCommand(nameof(Title));
			}
		}


		public ObservableCollection<ChannelViewModel> ChannelViewModels
		{
			get
			{
				return mChannelViewModels;
			}
			set
			{
				mChannelViewModels = value;
				this.PerformPropertyChangeWithoutCommand(nameof(ChannelViewModels));
			}
		}


		public ToolHolderFixationPointViewModel ToolHolderFixationPointViewModel
		{
			get
			{
				return mToolHolderFixationPointViewModel;
			}
			set
			{
				mToolHolderFixationPointViewModel = value;
				this.PerformPropertyChangeWithoutCommand(nameof(ToolHolderFixationPointViewModel));
			}
		}


		/// <summary>
		/// Returns every EnumToolType value sorted by name, as a new sequence on each read.
		/// </summary>
		public IEnumerable<EnumToolType> AvailableToolTypes
		{
			get { return Enum.GetValues(typeof(EnumToolType)).Cast<EnumToolType>().OrderBy(e => e.ToString()); }
		}

		#endregion

	}
}
