namespace WebAuditConfig
{
    public partial class Permissions
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.DropDownList RepositoryList;
        protected global::System.Web.UI.WebControls.Button AddBttn;
        protected global::System.Web.UI.WebControls.Button RemoveBttn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ErrorText;
        protected global::ComponentArt.Web.UI.CallBack PermissionsCallback;
        protected global::WebAuditConfig.PermissionsConfigCtrl permCtrl;
        protected global::WebAuditConfig.DomainUserPickerDlg pickerDialog;
    }
}
