using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	/// Interaction logic for EditionSettingsView.xaml
	/// </summary>
	public partial class EditionSettingsView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditionSettingsView"/> class.
		/// </summary>
		public EditionSettingsView()
		{
			this.InitializeComponent();
		}

		public IList<FontFamily> Fonts
		{
			get
			{
				List<FontFamily> list = new List<FontFamily>();
				// Sorted by Source so the font picker lists families alphabetically. A new list is
				// built on every read.
				list.AddRange(System.Windows.Media.Fonts.SystemFontFamilies.OrderBy(f => f.Source));
				return list;
			}
		}

		public IList<double> FontSizes
		{
			get
			{
				// Fixed point sizes, returned as a new list on each read so callers never share
				// one instance.
				return new List<double> {4, 6, 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36, 48, 72};
			}
		}
	}
}
