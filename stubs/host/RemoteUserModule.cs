// Stand-in for the Windows authentication of IIS: nginx passes the user name of a Basic
// Authorization header ("DOMAIN\user") as REMOTE_USER, and this module makes it the user of the
// request. Without it the request stays anonymous.
using System;
using System.Security.Principal;
using System.Web;

namespace RemoteUserModule
{
    public class RemoteUserModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.AuthenticateRequest += new EventHandler(OnAuthenticateRequest);
        }

        private void OnAuthenticateRequest(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            string name = context.Request.ServerVariables["REMOTE_USER"];
            if (!String.IsNullOrEmpty(name))
                context.User = new GenericPrincipal(new GenericIdentity(name, "Windows"), new string[0]);
        }

        public void Dispose()
        {
        }
    }
}
