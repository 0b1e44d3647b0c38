namespace WebAuditConfig
{
    public partial class RepositoryWizard
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::WebAuditConfig.RepositoryWizardUI repoWizard;
    }
}
