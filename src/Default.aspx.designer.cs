namespace esrifeatureservicetester1
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtFeatureServiceName;

        protected global::System.Web.UI.WebControls.TextBox txtEndpoint;

        protected global::System.Web.UI.WebControls.TextBox txtUsername;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.Button btnCreateFeatureService;

        protected global::System.Web.UI.WebControls.TextBox txtOutput;
    }
}
