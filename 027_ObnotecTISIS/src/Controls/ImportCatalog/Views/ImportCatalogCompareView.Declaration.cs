namespace Obnotec.TISIS.Controls.ImportCatalog.Views {
	public partial class ImportCatalogCompareView {
	}
}
