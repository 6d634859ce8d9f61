namespace Obnotec.TISIS.Database.ArticleRules
{
    public partial class ArticleRulesBase
    {
        protected MachineBase mMachine => Machine;
    }
}
