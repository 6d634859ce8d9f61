namespace Obnotec.TISIS.Package.Model.ByArticle
{
    /// <summary>
    /// Los objetos de esta clase representan soportes físicos que son válidos en una máquina sobre un tipo de artículo (artículos que falten por completar, por ejemplo)
    /// </summary>
    public class PhysicalSupportArticleDisplay : PhysicalSupportDisplayBase
    {
        #region Private Variables

        private SupportPackage supportPackage;
        private object sortPropertyValue;

        #endregion

        #region Constructors

        public PhysicalSupportArticleDisplay()
            : base()
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Contiene el paquete de soportes que se está mostrando
        /// </summary>
        public SupportPackage Package
        {
            get
            {
                return supportPackage;
            }
            // Setting the package also sets the sort key to its take-in support number. A null
            // package leaves the previous sort key unchanged.
            set
            {
                supportPackage = value;

                if (value != null)
                {
                    SortPropertyValue = value.InfoPackage.SupportNumber;
                }
            }
        }

        /// <summary>
        /// The sort key is stored, not computed, so it stays at its last assigned value even if the
        /// package's data changes later.
        /// </summary>
        public override object SortPropertyValue
        {
            get
            {
                return sortPropertyValue;
            }
            set
            {
                sortPropertyValue = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Nothing here depends on changing state, so there is nothing to refresh.
        /// </summary>
        public override void Refresh()
        {

        }

        #endregion
    }
}
