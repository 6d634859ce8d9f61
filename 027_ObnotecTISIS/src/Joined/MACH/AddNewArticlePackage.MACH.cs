namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    public partial class AddNewArticlePackage
    {
        private string m_TemplateCassettesFileName;

        /// <summary>The name (without folder and extension) of the cassette template the plant menu bar chose.</summary>
        public string TemplateCassettesFileName
        {
            get { return m_TemplateCassettesFileName; }
            set
            {
                m_TemplateCassettesFileName = value;
                OnPropertyChanged(nameof(TemplateCassettesFileName));
            }
        }
    }
}
