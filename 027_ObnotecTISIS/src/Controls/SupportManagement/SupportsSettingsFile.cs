/*
 * Serves as the XML root for a list of support settings: each entry is written as a
 * SupportSettings element inside an array element. The constructor starts with an empty collection
 * so that entries can be added to it at once. PropertyChanged fires only when the whole collection
 * is replaced. Adding or removing an item is reported through the ObservableCollection's own
 * CollectionChanged event.
 */
#region

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

#endregion Usings

namespace Obnotec.TISIS.Controls.SupportManagement
{
	[XmlRoot]
	public partial class SupportsSettingsFile : INotifyPropertyChanged
	{
		#region +++ Fields +++

		ObservableCollection<SupportSettings> _SupportsSettings;

		#endregion Fields

		#region +++ Constructor +++

		public SupportsSettingsFile()
		{
			_SupportsSettings = new ObservableCollection<SupportSettings>();
		}

		#endregion Constructor

		#region +++ Properties +++

		[XmlArrayItem("SupportSettings")]
		[XmlArray]
		public ObservableCollection<SupportSettings> SupportsSettings
		{
			get
			{
				return _SupportsSettings;
			}
			set
			{
				_SupportsSettings = value;
				OnPropertyChanged(nameof(SupportsSettings));
			}
		}

		#endregion Properties

		#region +++ Events +++

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion Events

		#region +++ OnPropertyChanged +++

		/// <summary>
		/// The handler is copied to a local before the null check and the call.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler lHandler = PropertyChanged;
			if (lHandler != null)
			{
				lHandler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		#endregion OnPropertyChanged
	}
}
