/*
 * Shows one Tool, taken from the DataContext, with buttons to add a geometry, edit the tool
 * number, delete the tool, and toggle a preset flag. When the DataContext becomes a Tool, the
 * control weakly subscribes to the tool's geometry collection and to its first geometry. It then
 * mirrors that geometry's IsPreset into IsPreset. Setting IsPreset writes the value to every
 * geometry of the tool inside one undo group. The add and delete handlers find the owning
 * ToolArticle by searching MainViewModel.Part's tool catalogs for an article whose Sister list
 * contains the tool.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using MessageBox = Obnotec.TISIS.Common.Windows.PopupWindow;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Controls.Tools
{
	/// <summary>
	/// Logique d'interaction pour ActiveToolTemplate.xaml
	/// </summary>
	public partial class ActiveToolTemplate : UserControl , INotifyPropertyChanged
	{
		public ActiveToolTemplate()
		{
			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
		}

		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Properties

		public bool IsToolAngle
		{
			get
			{
				// Reports false while either MainViewModel or Document is unset, whatever value
				// was stored.
				if(MainViewModel == null || Document == null)
				{
					return false;
				}
				return mIsToolAngle;
			}
			set
			{
				mIsToolAngle = value;
				OnPropertyChanged(nameof(IsToolAngle));
			}
		}

		/// <summary>
		/// Any DataContext that is not a Tool is ignored. The weak event managers let the tool and
		/// its geometries raise events without holding this control alive.
		/// </summary>
		private void OnDataContextChanged(object _Sender, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			if(DataContext is Tool)
			{
				Tool tool = DataContext as Tool;

				OnPropertyChanged(nameof(IsPresetterAvailable));

				Geometry firstGeometry = tool.Geometries.FirstOrDefault();
				if(firstGeometry != null)
				{
					// Only the first geometry is watched, because IsToolChanged reads only that
					// one. An empty property name subscribes to every property change, and
					// OnGeometryPropertyChanged filters for IsPreset.
					PropertyChangedEventManager.AddHandler(firstGeometry, OnGeometryPropertyChanged, string.Empty);
				}

				CollectionChangedEventManager.AddHandler(tool.Geometries, OnGeometriesCollectionChanged);
				IsToolChanged();
			}
		}

		private void OnGeometriesCollectionChanged(object _Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
		{
			IsToolChanged();
		}

		/// <summary>
		/// Writes the backing field mIsPreset directly instead of going through the IsPreset
		/// setter. Going through the setter would call SetPreset and push the value back to every
		/// geometry. With no geometries, the previous value is kept.
		/// </summary>
		private void IsToolChanged()
		{
			Tool tool = DataContext as Tool;
			if(tool == null)
			{
				return;
			}

			Geometry g = tool.Geometries.FirstOrDefault();
			if(g == null)
			{
				return;
			}

			mIsPreset = g.IsPreset;
			OnPropertyChanged(nameof(IsPreset));
		}

		private void OnGeometryPropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _E)
		{
			if(_E.PropertyName == nameof(Geometry.IsPreset))
			{
				IsToolChanged();
			}
		}

		/// <summary>
		/// Static callback registered on MainViewModelProperty. IsPresetterAvailable depends on
		/// MainViewModel, so bindings to it are refreshed here.
		/// </summary>
		private static void OnMainViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
		{
			if(!(_Source is ActiveToolTemplate activeToolTemplate))
			{
				return;
			}

			activeToolTemplate.OnPropertyChanged(nameof(IsPresetterAvailable));
		}

		#endregion

		#region Method

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		private void BtAddGeometry_OnClick(object _Sender, RoutedEventArgs _E)
		{
		    Tool tool = ((Button) _Sender).DataContext as Tool;
            ToolCatalog tc = MainViewModel.Part.ToolCatalogCollection.FirstOrDefault(_Tc => _Tc.ToolArticles.Any(_ToolArticle => _ToolArticle.Sister.Contains(tool)));
			if(tc != null)
			{
				ToolArticle ta = tc.ToolArticles.FirstOrDefault(_ToolArticle => _ToolArticle.Sister.Contains(tool));
				if(ta != null && tool != null)
				{
					// Caps the tool at 50 geometries and warns the user instead of adding one.
					if(tool.Geometries.Count >= 50)
					{
						MessageBox.Show(LocalizationManager.Translate("TISIS.Project:Local.Variables.None.AllowedNumberOfGeomereisReached", false), string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
						return;
					}

					// The new geometry is cloned from the first existing one, so a tool with no
					// geometries gets nothing.
					if(tool.Geometries.Count == 0)
					{
						return;
					}

					// The clone, its setup and its insertion form one command group on the tool's
					// CommandManager.
					tool.CommandManager.BeginGroup();
                    Geometry lastGeometry = (Geometry) tool.Geometries.FirstOrDefault().Clone();
                    Geometry geometryClone = lastGeometry;
					geometryClone.CommandManager = tool.CommandManager;
					if(geometryClone.Comment != null)
					{
						geometryClone.Comment = null;
					}

					// The ToolID and corrector assignments happen between SuspendRecording and
					// ResumeRecording on the tool's command manager. The clone's own fields are
					// set up before it joins the tool.
					geometryClone.CommandManager.SuspendRecording();
					geometryClone.ToolID = tool.ID;
					// Replaces any cloned correctors with a single used corrector at KeyIndex 0,
					// whose ID is the article's D value.
					geometryClone.GeometryCollection = new ObservableTrackableCollection<CorrectorValue> {new CorrectorValue {KeyIndex = 0, IsUsed = true, ID = ta.D}};
					geometryClone.CommandManager.ResumeRecording();

					// Inserts before the first geometry whose Distance is greater than the
					// clone's. With distances 10, 25, 40 and a clone of the first (distance 10),
					// the clone lands at index 1, before 25. If none is greater, it is appended.
					Geometry g = tool.Geometries.FirstOrDefault(_G => _G.Distance > geometryClone.Distance);
					MainViewModel.AddGeometry(ta.D, geometryClone);

					if(g != null)
					{
						int idx = tool.Geometries.IndexOf(g);
						tool.Geometries.Insert(idx, geometryClone);
					}
					else
					{
						tool.Geometries.Add(geometryClone);
					}
					tool.CommandManager.EndGroup();
				}
			}
		}

		/// <summary>
		/// The tool is read from the clicked element's DataContext; editing is handed to
		/// ToolNumberEditor with the main view model's Model.
		/// </summary>
		private void ButtonEditToolNumber_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if(((FrameworkElement) _Sender).DataContext is Tool tool)
			{
				ToolNumberEditor.EditNumber(MainViewModel.Model, tool);
			}
		}

		private void ButtonDeleteTool_OnClick(object _Sender, RoutedEventArgs _E)
		{
			Tool tool = ((FrameworkElement) _Sender).DataContext as Tool;
			if(tool != null)
			{
				// A confirmation is shown only when one of the two delete options is enabled;
				// otherwise deletion proceeds without asking.
				if(RightsManager.Instance.AppOptionEnabled(EnumApplicationOption.DeleteNotExistingTool) || RightsManager.Instance.AppOptionEnabled(EnumApplicationOption.DeleteExistingTool))
				{
					MessageBox messageBox = new MessageBox(string.Format(LocalizationManager.Translate("TISIS.Project:Local.Variables.None.DeleteDialog", false), tool.GetRelatedStringWithToolNumberFallback()), string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question, ignoreTranslation: true);
					messageBox.ShowDialog();
					if(messageBox.DialogResult == MessageBoxResult.Cancel)
					{
						return;
					}
				}

				ToolCatalog tc = MainViewModel.Part.ToolCatalogCollection.FirstOrDefault(_Tc => _Tc.ToolArticles.Any(_ToolArticle => _ToolArticle.Sister.Contains(tool)));
				ToolArticle ta = tc?.ToolArticles.FirstOrDefault(_ToolArticle => _ToolArticle.Sister.Contains(tool));

				if(ta != null)
				{
					// Looks up the active article with the same Number and SpindleNumber, then its
					// sister tool on the same spindle. If none exists, nothing is removed.
					ToolArticle activeArticle = MainViewModel.ToolArticles.FirstOrDefault(_ToolArticle => _ToolArticle.Number == ta.Number && _ToolArticle.SpindleNumber == ta.SpindleNumber);
					Tool newTool = activeArticle?.Sister.FirstOrDefault(_Tool => _Tool.SpindleNumber == tool.SpindleNumber);
					if(newTool != null)
					{
						MainViewModel.SelectedTool = newTool;

						// The removed tool is replaced at its old index by an inactive clone of
						// the active sister. When the article's Number is 0, the whole article is
						// dropped from the catalog instead.
						Tool t = (Tool) newTool.Clone();
						int idx = ta.Sister.IndexOf(tool);
						ta.CommandManager.BeginGroup();
						ta.Sister.Remove(tool);

						t.IsActive = false;
						if(ta.Number != 0)
						{
							ta.Sister.Insert(idx, t);
						}
						else
						{
							tc.ToolArticles.Remove(ta);
						}
						ta.CommandManager.EndGroup();
					}
				}
			}
		}

		/// <summary>
		/// Receives the IsPreset value despite the parameter name. If Part has no CommandManager,
		/// the loop still runs but without grouping.
		/// </summary>
		private void SetPreset(bool _IsToolAngle)
		{
			Tool tool = DataContext as Tool;
			if(tool == null)
			{
				return;
			}

			MainViewModel.Part.CommandManager?.BeginGroup();
			foreach(Geometry geometry in tool.Geometries)
			{
				geometry.IsPreset = _IsToolAngle;
			}
			MainViewModel.Part.CommandManager?.EndGroup();
		}

		#endregion

		#region DependencyProperties

		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(ActiveToolTemplate), new PropertyMetadata(null, OnMainViewModelPropertyChanged));

		public ProgramDocumentBase Document
		{
			get => (ProgramDocumentBase) GetValue(DocumentProperty);
			set => SetValue(DocumentProperty, value);
		}

		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(ProgramDocumentBase), typeof(ActiveToolTemplate), new PropertyMetadata(null, OnDocumentPropertyChanged));

		public MainViewModel MainViewModel
		{
			get => (MainViewModel) GetValue(MainViewModelProperty);
			set => SetValue(MainViewModelProperty, value);
		}

		/// <summary>
		/// Not backed by a field; it is recomputed on each read and announced by hand when the
		/// DataContext or MainViewModel changes. It is false unless MainViewModel, Document and a
		/// Tool DataContext are all present.
		/// </summary>
		public bool IsPresetterAvailable
		{
			get
			{
				Tool tool = DataContext as Tool;
				return !(MainViewModel == null || Document == null || tool == null) && RightsManager.ToolPresetterAvailable(MainViewModel.Model, tool);
			}
		}

		public Tool Tool
		{
			get => (Tool) GetValue(ToolProperty);
			set => SetValue(ToolProperty, value);
		}

		/// <summary>
		/// Separate from DataContext; the handlers in this control read the tool from DataContext,
		/// not from this property.
		/// </summary>
		public static readonly DependencyProperty ToolProperty = DependencyProperty.Register("Tool", typeof(Tool), typeof(ActiveToolTemplate), new PropertyMetadata(null));

		public bool MeasureToolAllowed
		{
			get => (bool) GetValue(MeasureToolAllowedProperty);
			set => SetValue(MeasureToolAllowedProperty, value);
		}

		/// <summary>
		/// AffectsRender makes a change of this value invalidate the control's rendering.
		/// </summary>
		public static readonly DependencyProperty MeasureToolAllowedProperty = DependencyProperty.Register("MeasureToolAllowed", typeof(bool), typeof(ActiveToolTemplate), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		public bool MeasureToolAvailable
		{
			get => (bool) GetValue(MeasureToolAvailableProperty);
			set => SetValue(MeasureToolAvailableProperty, value);
		}

		public static readonly DependencyProperty MeasureToolAvailableProperty = DependencyProperty.Register("MeasureToolAvailable", typeof(bool), typeof(ActiveToolTemplate), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Setting this from the UI pushes the flag to all geometries through SetPreset. The
		/// geometry-driven refresh in IsToolChanged bypasses this setter.
		/// </summary>
		public bool IsPreset
		{
			get => mIsPreset;
			set { 
				mIsPreset = value;
				OnPropertyChanged();
				SetPreset(value);
			}
		}
		#endregion

		#region Fields

		private bool mIsPreset = false;

		private bool mIsToolAngle = false;

		#endregion
    }
}
